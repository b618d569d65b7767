using Nodal.Model;
using System;

namespace Nodal.Function
{
    /// <summary>
    /// Natural gas properties at pressure P (psia) and temperature T (°R), for gas gravity SGgas.
    /// </summary>
    public class GasProp
    {
        /// <summary>
        /// Gas deviation factor by Beggs and Brill, with Standing's pseudo-critical properties
        /// </summary>
        public static double zBeggs(InputModel Input, double P, double T)
        {
            double g = Input.SGgas;
            double Tpr = T / (168 + 325 * g - 12.5 * g * g);
            double Ppr = P / (677 + 15 * g - 37.5 * g * g);

            double A = 1.39 * Math.Sqrt(Tpr - 0.92) - 0.36 * Tpr - 0.101;
            double B = (0.62 - 0.23 * Tpr) * Ppr + (0.066 / (Tpr - 0.86) - 0.037) * Math.Pow(Ppr, 2) + 0.32 * Math.Pow(Ppr, 6) / Math.Pow(10, 9 * (Tpr - 1));
            double C = 0.132 - 0.32 * Math.Log10(Tpr);
            double D = Math.Pow(10, 0.3106 - 0.49 * Tpr + 0.1824 * Math.Pow(Tpr, 2));
            return A + (1 - A) * Math.Exp(-B) + C * Math.Pow(Ppr, D);
        }

        /// <summary>
        /// Gas viscosity in cP by Lee, Gonzalez and Eakin
        /// </summary>
        public static double visg(InputModel Input, double P, double T)
        {
            double M = 28.97 * Input.SGgas;
            double rho = 1.4935e-3 * P * M / (zBeggs(Input, P, T) * T); //g/cm3
            double K = (9.4 + 0.02 * M) * Math.Pow(T, 1.5) / (209 + 19 * M + T);
            double X = 3.5 + 986 / T + 0.01 * M;
            double Y = 2.4 - 0.2 * X;
            return 1e-4 * K * Math.Exp(X * Math.Pow(rho, Y));
        }
    }
}
