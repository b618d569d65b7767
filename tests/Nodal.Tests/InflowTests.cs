/*
 * Checks the Vogel table at points that can be worked by hand and the crossing of two small
 * tables. It also checks that the misfit vanishes at the v the data were made with, and tests the
 * gas correlations at one state. The tubing tests share Near.
 */
using Nodal.Function;
using Nodal.Model;
using Nodal.ViewModel;
using Xunit;

namespace Nodal.Tests
{
    /// <summary>
    /// Inflow curve (Vogel), operating point, and the misfit used to fit v.
    /// </summary>
    public class InflowTests
    {
        /// <summary>
        /// Asserts actual is within 0.5 % of expected.
        /// </summary>
        internal static void Near(double expected, double actual)
        {
            // The 1e-6 floor matters when expected is 0, since 0.5 % of zero would leave no room
            // at all; for 2111.1 the band is about ±10.6.
            double tol = System.Math.Max(0.005 * System.Math.Abs(expected), 1e-6);
            Assert.InRange(actual, expected - tol, expected + tol);
        }

        static InputModel Well(double Pres)
        {
            // Only the inflow inputs are set, and the other fields keep the default 0.
            return new InputModel { Pres = Pres, Pb = 2000, PI = 1, v = 0.2 };
        }

        static QPViewModel Table(double[] Q, double[] P)
        {
            QPViewModel table = new QPViewModel();
            for (int i = 0; i < Q.Length; i++) { table.QPData.Add(new QPModel { Q = Q[i], P = P[i] }); }
            return table;
        }

        [Fact]
        public void VogelAbovePbIsLinearToBubblePointThenCurved()
        {
            var data = Vogel.Calculation(Well(3000)).QPData;
            Assert.Equal(12, data.Count);
            Near(3000, data[0].P);
            Assert.Equal(0, data[0].Q);
            // At the bubble point the rate is PI × (Pres − Pb) = 1 × (3000 − 2000) = 1000.
            Near(1000, data[5].Q);
            Near(2000, data[5].P);
            Near(1200, data[6].Q);
            Near(1790.2, data[6].P);
            // 2111.1 equals 1000 + PI × Pb / 1.8 = 1000 + 1111.1.
            Near(2111.1, data[11].Q);
            Near(0, data[11].P);
        }

        [Fact]
        public void VogelAtOrBelowPbIsCurvedFromPres()
        {
            var data = Vogel.Calculation(Well(1800)).QPData;
            // With Pres below Pb the last rate is PI × Pres / 1.8 = 1800 / 1.8 = 1000.
            Near(1000, data[data.Count - 1].Q);
            Near(0, data[data.Count - 1].P);
            Assert.Equal(500, data[5].Q);
            Near(1215.7, data[5].P);
        }

        [Fact]
        public void OperatingPointIsWhereTheSegmentsCross()
        {
            QPViewModel ipr = Table(new double[] { 0, 100, 200, 300 }, new double[] { 3000, 2500, 2000, 1500 });
            QPModel oc = OperatingCondition.Calculation(ipr, Table(new double[] { 100, 200, 300 }, new double[] { 1000, 1500, 2000 }));
            // Between rates 200 and 300 inflow falls from 2000 to 1500 while tubing rises from
            // 1500 to 2000, so they meet halfway, at 250 and 1750.
            Near(250, oc.Q);
            Near(1750, oc.P);

            // This tubing table never exceeds 300 psia, below the lowest inflow pressure of 1500,
            // so no crossing exists.
            oc = OperatingCondition.Calculation(ipr, Table(new double[] { 100, 200, 300 }, new double[] { 100, 200, 300 }));
            Assert.Equal(-1, oc.Q);
            Assert.Equal(-1, oc.P);
        }

        [Fact]
        public void RssIsZeroAtTheShapeFactorOfTheData()
        {
            InputModel well = Well(3000);
            QPViewModel measured = Vogel.Calculation(well);
            Near(0, VogelMatch.RSS_Calc(well, measured, 0.2));
            Assert.True(VogelMatch.RSS_Calc(well, measured, 0.5) > 1);
        }

        [Fact]
        public void GasPropMatchesStandingKatzAtOneThousandPsia()
        {
            InputModel gas = new InputModel { SGgas = 0.65 };
            Near(0.894, GasProp.zBeggs(gas, 1000, 600));
            Near(0.0137, GasProp.visg(gas, 1000, 600));
        }
    }
}
