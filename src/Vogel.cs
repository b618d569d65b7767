using Nodal.Function;
using Nodal.Model;
using Nodal.ViewModel;
using System;

namespace Nodal.Function
{
    /// <summary>
    /// Builds the inflow (IPR) curve from Q = 0 to qmax on the same rate grid as HagedornBrown.
    /// </summary>
    public class Vogel
    {
        /// <summary>
        /// Calculation method for the rate flow of Vogel
        /// </summary>
        /// <param name="InputVogel">input for Vogel reservoirs</param>
        /// <returns>QPViewModel which contains the list of data (flow rate and pressure drop)</returns>
        public static QPViewModel Calculation(InputModel InputVogel)
        {
            double dq, qmin, qmax;
            int calccase;

            // for given IPR, find maximum oil rate that would be produced naturally for Vogel

            if (InputVogel.Pres > InputVogel.Pb) { calccase = 1; }
            else { calccase = 0; }

            if (calccase == 0) { qmin = 0.0; qmax = InputVogel.PI * InputVogel.Pres / 1.8; }
            else { qmin = InputVogel.PI * (InputVogel.Pres - InputVogel.Pb); qmax = qmin + InputVogel.PI * InputVogel.Pb / 1.8; }

            //calculation of dq
            double A = qmax / Math.Pow(10, (int)Math.Log10(qmax));
            if (A <= 1.75) { dq = 1.0 * Math.Pow(10, (int)Math.Log10(qmax) - 1); }
            else if (A <= 3.5) { dq = 2.0 * Math.Pow(10, (int)Math.Log10(qmax) - 1); }
            else { dq = 5.0 * Math.Pow(10, (int)Math.Log10(qmax) - 1); }
            // The loop runs to N inclusive, giving N + 1 points. Math.Min repeats qmax at the
            // tail, so the last points can share the same Q.
            int N = (int)(qmax / dq) + 1;

            // do the calculation

            //move this value assignments out of the for loop so that we do not recalc the same value over and over again
            double v = InputVogel.v;
            double v2 = v / (1 - v) / 2;
            // Infinite at v = 0 or v = 1, but only used inside the 0 < v < 1 branch.
            double v3 = 4 * (1 - v) / Math.Pow(v, 2);

            QPViewModel QPvogel = new QPViewModel();

            if (calccase == 1)
            {
                for (int i = 0; i <= N; i++)//generate the pressure drop for Vogel at certain rate 
                {
                    QPModel ivalueVogelQP = new QPModel();

                    // Starts at Q = 0, one step ahead of the tubing table. OperatingCondition
                    // depends on this offset.
                    ivalueVogelQP.Q = Math.Min(dq * i, qmax); //x-values

                    //find P
                    if (ivalueVogelQP.Q <= qmin)
                    {
                        //impose the pressure
                        ivalueVogelQP.P = InputVogel.Pres - ivalueVogelQP.Q / InputVogel.PI; //y-values
                    }
                    else if (ivalueVogelQP.Q - dq < qmin) { ivalueVogelQP.Q = qmin; ivalueVogelQP.P = InputVogel.Pres - ivalueVogelQP.Q / InputVogel.PI; }

                    else //calculate Vogel relationship
                    {
                        if (v > 0 && v < 1)
                        {
                            // At Q = qmax the root is 1, so P is 0. At Q = qmin it gives Pb,
                            // making the curve continuous with the linear part.
                            ivalueVogelQP.P = v2 * InputVogel.Pb * (Math.Sqrt(1 + v3 - v3 * (ivalueVogelQP.Q - qmin) / (qmax - qmin)) - 1); //calculating the pressure
                        }
                        else if (v == 0)
                        {
                            ivalueVogelQP.P = InputVogel.Pb * Math.Sqrt(1 - (ivalueVogelQP.Q - qmin) / (qmax - qmin)); //calculating the pressure
                        }
                        else if (v == 1)
                        {
                            ivalueVogelQP.P = InputVogel.Pb * (1 - (ivalueVogelQP.Q - qmin) / (qmax - qmin)); //calculating the pressure
                        }
                    }
                    QPvogel.QPData.Add(ivalueVogelQP);
                }
            }
            else //this is the else of if calccase = 1
            {
                for (int i = 0; i <= N; i++)
                {
                    QPModel ivalueVogelQP = new QPModel();
                    ivalueVogelQP.Q = Math.Min(dq * i, qmax);

                    if (v > 0 && v < 1)
                    {
                        // Same Vogel form, with Pres in place of Pb and qmin = 0.
                        ivalueVogelQP.P = v2 * InputVogel.Pres * (Math.Sqrt(1 + v3 - v3 * (ivalueVogelQP.Q - qmin) / (qmax - qmin)) - 1); //calculating the pressure
                    }
                    else if (v == 0)
                    {
                        ivalueVogelQP.P = InputVogel.Pres * Math.Sqrt(1 - (ivalueVogelQP.Q - qmin) / (qmax - qmin)); //calculating the pressure
                    }
                    else if (v == 1)
                    {
                        ivalueVogelQP.P = InputVogel.Pres * (1 - (ivalueVogelQP.Q - qmin) / (qmax - qmin)); //calculating the pressure
                    }
                    QPvogel.QPData.Add(ivalueVogelQP);
                }
            }
            return QPvogel;
        }
    }
}
