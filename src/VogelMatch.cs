/*
 * Evaluates a Vogel-type inflow curve at the rates of a given set of points, for a chosen shape
 * value v, and scores how well that v reproduces the points' pressures. qmin and qmax come from
 * the reservoir pressure, bubble point and PI. RSS_Calc calls Calculation and sums the squared
 * pressure errors, so a lower score means a closer fit.
 */
using Nodal.Model;
using Nodal.ViewModel;
using System;


namespace Nodal.Function
{
    public class VogelMatch
    {
        /// <summary>
        /// Calculation method of Vogel with any v value (0 &lt;= v &lt;= 1)
        /// </summary>
        /// <param name="InputVogel">The input for Vogel reservoir (InputModel)</param>
        /// <param name="InputQP">The rate flow that we see (QPViewModel)</param>
        /// <returns>
        /// QPViewModel (the rate flow against pressure drop)
        /// </returns>
        public static QPViewModel Calculation(InputModel InputVogel, QPViewModel InputQP, double v)
        {
            double qmin, qmax;
            int calccase;



            // for given IPR, find maximum oil rate that would be produced naturally for Vogel

            if (InputVogel.Pres > InputVogel.Pb) { calccase = 1; }
            else { calccase = 0; }

            if (calccase == 0) { qmin = 0.0; qmax = InputVogel.PI * InputVogel.Pres / 1.8; }
            else { qmin = InputVogel.PI * (InputVogel.Pres - InputVogel.Pb); qmax = qmin + InputVogel.PI * InputVogel.Pb / 1.8; }

            // do the calculation
            double v2 = v / (1 - v) / 2;
            // For 0 < v < 1 the curve falls from the bubble point (or reservoir) pressure at qmin
            // to zero at qmax. With v = 0.5, v2 = 0.5 and v3 = 8, so the root term gives
            // 0.5*Pb*(3-1) = Pb at qmin and 0 at qmax. At v equal to 0 or 1 these values are
            // infinite, but only the 0 < v < 1 branch reads them.
            double v3 = 4 * (1 - v) / Math.Pow(v, 2);

            QPViewModel QP = new QPViewModel();

            if (calccase == 1) //find pwf that match the given qo
            {
                for (int i = 0; i < InputQP.QPData.Count; i++)
                {
                    QPModel ivalueQP = new QPModel();
                    ivalueQP.Q = InputQP.QPData[i].Q;

                    // Up to qmin the straight PI line holds. At Q = qmin it gives Pres - (Pres -
                    // Pb) = Pb, so it joins the curve without a step.
                    if (ivalueQP.Q <= qmin)
                    {
                        ivalueQP.P = InputVogel.Pres - ivalueQP.Q / InputVogel.PI;
                    }
                    else
                    {
                        if (v > 0 && v < 1)
                        {
                            ivalueQP.P = v2 * InputVogel.Pb * (Math.Sqrt(1 + v3 - v3 * (ivalueQP.Q - qmin) / (qmax - qmin)) - 1);
                        }
                        else if (v == 0)
                        {
                            ivalueQP.P = InputVogel.Pb * Math.Sqrt(1 - (ivalueQP.Q - qmin) / (qmax - qmin));
                        }
                        else if (v == 1)
                        {
                            ivalueQP.P = InputVogel.Pb * (1 - (ivalueQP.Q - qmin) / (qmax - qmin));
                        }
                    }
                    QP.QPData.Add(ivalueQP);
                }
            }
            
            else//calculate the cornerline
            {
                // Below the bubble point qmin is 0, so the curve is scaled by Pres and runs over
                // the whole rate range.
                for (int i = 0; i < InputQP.QPData.Count; i++)
                {
                    QPModel ivalueQP = new QPModel();

                    ivalueQP.Q = InputQP.QPData[i].Q;
                    if (v > 0 && v < 1)
                    {
                        ivalueQP.P = v2 * InputVogel.Pres * (Math.Sqrt(1 + v3 - v3 * (ivalueQP.Q - qmin) / (qmax - qmin)) - 1);
                    }
                    else if (v == 0)
                    {
                        ivalueQP.P = InputVogel.Pres * Math.Sqrt(1 - (ivalueQP.Q - qmin) / (qmax - qmin));
                    }
                    else if (v == 1)
                    {
                        ivalueQP.P = InputVogel.Pres * (1 - (ivalueQP.Q - qmin) / (qmax - qmin));
                    }

                    QP.QPData.Add(ivalueQP);
                }
            }
            return QP;
        }
        public static double RSS_Calc(InputModel Input, QPViewModel QP_data, double v)
        {
            double RSS = 0;
            QPViewModel Flow_calc = Calculation(Input, QP_data, v);

            // Flow_calc holds one point per input point, in the same order, so index i compares
            // pressures at the same rate.
            for (int i = 0; i < QP_data.QPData.Count; i++)
            {
                RSS += Math.Pow((QP_data.QPData[i].P - Flow_calc.QPData[i].P), 2);
            }
            return RSS;
        }
    }
}
