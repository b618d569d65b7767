using Nodal.Model;
using Nodal.ViewModel;
using System;

namespace Nodal.Function
{
    /// <summary>
    /// Builds a tubing pressure curve: for each rate, marches pressure from wellhead down to total
    /// depth over 100 nodes and stores the bottom pressure.
    /// </summary>
    public class HagedornBrown
    {
        /// <summary>
        /// calculation of the pressure drop in a well
        /// </summary>
        /// <param name="InputHB"></param>
        /// <param name="Tubing"></param>
        /// <returns></returns>
        public static QPViewModel Calculation(InputModel InputHB, TubingModel Tubing)
        {
            double dq, qmin, qmax;
            int calccase;
            // for given IPR, find maximum oil rate that would be produced naturally

            if (InputHB.Pres > InputHB.Pb) { calccase = 1; }
            else { calccase = 0; }

            // Same qmax as the Vogel classes, so this curve spans the same rates as the inflow
            // curve and its points line up with it.
            if (calccase == 0) { qmin = 0.0; qmax = InputHB.PI * InputHB.Pres / 1.8; }
            else { qmin = InputHB.PI * (InputHB.Pres - InputHB.Pb); qmax = qmin + InputHB.PI * InputHB.Pb / 1.8; }

            //calculation of dq
            double A = qmax / Math.Pow(10, (int)Math.Log10(qmax));
            // dq is 1, 2 or 5 times a power of ten below qmax. Example: qmax = 2500 gives A = 2.5,
            // so dq = 200 and N = 13.
            if (A <= 1.75) { dq = 1.0 * Math.Pow(10, (int)Math.Log10(qmax) - 1); }
            else if (A <= 3.5) { dq = 2.0 * Math.Pow(10, (int)Math.Log10(qmax) - 1); }
            else { dq = 5.0 * Math.Pow(10, (int)Math.Log10(qmax) - 1); }
            // N is 0 or negative when qmax is 0 or below, so the loop then produces an empty
            // table.
            int N = (int)(qmax / dq) + 1;


            QPViewModel QP = new QPViewModel(); //this defines a new variable
            for (int i = 0; i < N; i++) //in order to calculate the data, make a loop start in 0 until N - 1
            {
                double dpdz = 0;
                QPModel ivalueQP = new QPModel();
                // Rates start at dq rather than 0, unlike the Vogel curve, which starts at 0. This
                // is what OperatingCondition's index offset of one relies on.
                ivalueQP.Q = Math.Min(dq * (i + 1), qmax);
                // Snaps the one step that straddles qmin onto qmin, matching the point the Vogel
                // curve inserts there.
                if (ivalueQP.Q - dq < qmin && ivalueQP.Q > qmin) { ivalueQP.Q = qmin; } //handle imprecision in the value of qmin

                // P is reset to wellhead pressure for every rate. dpdz is reset above it, so the
                // first node adds no gradient.
                double P = InputHB.Pwh; //this is the pressure of the first point. this will generate a profile
                for (int j = 0; j < 100; j++)//this for loop will generate a pressure profile along the depth
                {
                    // Linear temperature between wellhead and bottom over 99 intervals, converted
                    // to Rankine.
                    double T = (InputHB.Twh + (InputHB.Twf - InputHB.Twh) / (100 - 1) * j) + 459.67;


                    //1. add the gradient of the previous segment
                    P = P + dpdz * InputHB.depth / (100 - 1); //positive is downward!
                    // Overwritten at each node, so after the last node it holds the pressure at
                    // total depth.
                    ivalueQP.P = P;

                    //2. friction. Need the viscosity for the gas and the liquid
                    double visg = GasProp.visg(InputHB, P, T);

                    //at certain pressure, calculate Z factor
                    double z = GasProp.zBeggs(InputHB, P, T);

                    //calculation of density gas
                    double rhog = (28.97 * InputHB.SGgas * P / 10.73 / z / T);

                    //standard pressure and temperature
                    double Pa = 14.7;
                    // Standard conditions in psia and degrees Rankine, used to convert GLR to
                    // in-situ gas volume.
                    double Ta = 519.67;

                    //Calculate the area of tubing pipe
                    double Anp = Math.PI / 4 * Math.Pow(Tubing.ID / 12, 2);

                    //calculation superficial velocity liquid
                    double vL = 5.615 * ivalueQP.Q / 86400 / Anp;

                    //calculation superficial velocity gas
                    double vg = ivalueQP.Q * InputHB.GLR * z * T / Ta * Pa / P / Anp / 86400;

                    //oil SG
                    double oilsg = 141.5 / (131.5 + InputHB.API);

                    //water rate
                    double Qw = ivalueQP.Q * InputHB.WC / 100;

                    //calculation of liquid density and viscosity
                    double actualrhol = 62.4 / ivalueQP.Q * (oilsg * (ivalueQP.Q - Qw) + InputHB.SGwtr * Qw);
                    // Rate-weighted liquid properties. Division by Q means a zero rate would give
                    // NaN, which the rate grid never produces.
                    double actualvisl = (InputHB.viso * (ivalueQP.Q - Qw) + InputHB.visw * Qw) / ivalueQP.Q;

                    //calculation of nlv and nvg
                    double nlv = 1.938 * vL * Math.Pow(actualrhol / InputHB.IFT, 0.25);
                    // Both velocity numbers use liquid density. nvg goes into a negative power
                    // below, so a zero GLR makes paraholdup infinite.
                    double nvg = 1.938 * vg * Math.Pow(actualrhol / InputHB.IFT, 0.25);

                    //Nd number
                    double nd = 120.872 * Tubing.ID / 12 * Math.Sqrt(actualrhol / InputHB.IFT);

                    //Np number
                    double np = 0.15726 * actualvisl * Math.Pow(1 / actualrhol / Math.Pow(InputHB.IFT, 3.0), 0.25);

                    //calculation of CNL with HB function
                    double indexcnl = Math.Log10(np) + 3;
                    // cnl is a polynomial in log10(np) + 3. Its coefficients are fitted, so keep
                    // them together.
                    double cnl = Math.Pow(10, (-2.69851 + 0.15841 * indexcnl - 0.551 * Math.Pow(indexcnl, 2) + 0.54785 * Math.Pow(indexcnl, 3) - 0.12195 * Math.Pow(indexcnl, 4)));

                    //parameter for the HB holdup function
                    double paraholdup = nlv * Math.Pow(P, 0.1) * cnl / Math.Pow(nvg, 0.575) / Math.Pow(Pa, 0.1) / nd;

                    //Liquid holdup
                    double lambdaL;

                    //calculating the para to find psi
                    double parapsi = nvg * Math.Pow(np, 0.38) / Math.Pow(nd, 2.14);

                    //HB function psi calc
                    double psi = 0.91163 - 4.82176 * parapsi + 1232.25 * Math.Pow(parapsi, 2) - 22253.6 * Math.Pow(parapsi, 3) + 116174.3 * Math.Pow(parapsi, 4);

                    //HB function holdup
                    double indexholdup = Math.Log10(paraholdup) + 6;
                    // Holdup polynomial in log10(paraholdup) + 6. It is not clamped, so lambdaL can
                    // fall outside 0 to 1 for inputs far from the fit.
                    double lambdaLbypsi = -0.10307 + 0.61777 * indexholdup - 0.63295 * Math.Pow(indexholdup, 2) + 0.29598 * Math.Pow(indexholdup, 3) - 0.0401 * Math.Pow(indexholdup, 4);

                    // psi is applied only when parapsi exceeds 0.01. Below that the correction
                    // factor is treated as 1.
                    if (parapsi <= 0.01) { lambdaL = lambdaLbypsi; }
                    else { lambdaL = psi * lambdaLbypsi; }

                    //calculation of the mass flow rate
                    double Wt = Anp * (actualrhol * vL + rhog * vg) * 86400;

                    //calculation of the Reynolds number
                    double nre = 0.022 * Wt / (Tubing.ID / 12) / Math.Pow(actualvisl, lambdaL) / Math.Pow(visg, 1 - lambdaL);

                    //friction factor
                    double f = Math.Pow(-4 * Math.Log10(Tubing.roughness / 3.7065 - 5.0452 / nre * Math.Log10(Math.Pow(Tubing.roughness, 1.1098) / 2.8257 + Math.Pow(7.149 / nre, 0.8981))), -2);

                    //slippage density
                    double rhos = lambdaL * actualrhol + (1 - lambdaL) * rhog;

                    //calculation of pressure gradient
                    dpdz = (rhos + f * Math.Pow(Wt, 2) / 7.413E+10 / Math.Pow(Tubing.ID / 12, 5) / rhos) / 144.0;
                }
                QP.QPData.Add(ivalueQP);
            }
            return QP;
        }
    }
}
