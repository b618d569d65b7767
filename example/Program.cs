/*
 * Builds one well and its tubing, then computes the inflow and tubing tables, prints both and
 * finds where they cross. It then scores four measured rate–pressure points against the inflow
 * curve for eleven values of v. It reports the v with the smallest residual sum of squares.
 */
using Nodal.Function;
using Nodal.Model;
using Nodal.ViewModel;
using System;

namespace Nodal.Example
{
    /// <summary>
    /// Runs each job of the library on one well: inflow, tubing, operating point, and the fit of v.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Prints the tables, the operating point and the misfit for v = 0 to 1.
        /// </summary>
        public static void Main()
        {
            InputModel well = new InputModel
            {
                Pres = 3000, Pb = 2000, PI = 1, v = 0.2, Pwh = 200, Twh = 100, Twf = 200, depth = 8000,
                SGgas = 0.65, GLR = 500, API = 35, WC = 30, SGwtr = 1.07, viso = 2, visw = 0.5, IFT = 30
            };
            // Relative roughness is absolute roughness over inside diameter, both in inches:
            // 0.0006 / 2.441 ≈ 0.000246.
            TubingModel tubing = new TubingModel { ID = 2.441, roughness = 0.0006 / 2.441 };

            QPViewModel ipr = Vogel.Calculation(well);
            QPViewModel tpr = HagedornBrown.Calculation(well, tubing);
            Print("Inflow (Vogel)", ipr);
            Print("Tubing (Hagedorn-Brown)", tpr);

            QPModel oc = OperatingCondition.Calculation(ipr, tpr);
            // A rate of -1 means the curves do not cross, as the tests also expect.
            if (oc.Q == -1) { Console.WriteLine("Operating point: the curves do not cross"); }
            else { Console.WriteLine($"Operating point: Q = {oc.Q:F1} STB/d, P = {oc.P:F1} psia"); }

            QPViewModel measured = new QPViewModel();
            measured.QPData.Add(new QPModel { Q = 500, P = 2500 });
            measured.QPData.Add(new QPModel { Q = 1300, P = 1660 });
            measured.QPData.Add(new QPModel { Q = 1700, P = 1120 });
            measured.QPData.Add(new QPModel { Q = 2000, P = 500 });

            Console.WriteLine("\nMisfit of measured points (RSS, psia^2)");
            // Starting least at double.MaxValue lets the first finite RSS replace it, and the
            // strict comparison keeps the smaller v on a tie.
            double best = 0, least = double.MaxValue;
            for (int i = 0; i <= 10; i++)
            {
                // Dividing by 10.0 rather than 10 avoids integer division, so v runs 0.0, 0.1, …
                // 1.0.
                double v = i / 10.0;
                double RSS = VogelMatch.RSS_Calc(well, measured, v);
                Console.WriteLine($"v = {v:F1}  RSS = {RSS:F0}");
                if (RSS < least) { least = RSS; best = v; }
            }
            Console.WriteLine($"Best fit: v = {best:F1}");
        }

        static void Print(string title, QPViewModel table)
        {
            Console.WriteLine($"\n{title}\n{"Q, STB/d",10} {"P, psia",10}");
            foreach (QPModel point in table.QPData) { Console.WriteLine($"{point.Q,10:F1} {point.P,10:F1}"); }
        }
    }
}
