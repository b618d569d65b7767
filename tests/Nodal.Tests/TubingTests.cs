/*
 * Tests the tubing table of one well against fixed pressures, then the same well with a heavier,
 * more viscous oil. It also tests the operating point against the Vogel table. The static import
 * brings in Near.
 */
using Nodal.Function;
using Nodal.Model;
using Xunit;
using static Nodal.Tests.InflowTests;

namespace Nodal.Tests
{
    /// <summary>
    /// Tubing curve (Hagedorn-Brown) of well W, and its operating point.
    /// </summary>
    public class TubingTests
    {
        static InputModel W()
        {
            // Same data as the example program's well.
            return new InputModel
            {
                Pres = 3000, Pb = 2000, PI = 1, v = 0.2, Pwh = 200, Twh = 100, Twf = 200, depth = 8000,
                SGgas = 0.65, GLR = 500, API = 35, WC = 30, SGwtr = 1.07, viso = 2, visw = 0.5, IFT = 30
            };
        }

        static readonly TubingModel Tubing = new TubingModel { ID = 2.441, roughness = 0.0006 / 2.441 };

        [Fact]
        public void TubingCurveOfWellW()
        {
            var data = HagedornBrown.Calculation(W(), Tubing).QPData;
            Assert.Equal(11, data.Count);
            Near(200, data[0].Q);
            // The last tubing rate equals this well's Vogel maximum rate, 2111.1.
            Near(2111.1, data[10].Q);
            Near(1004.3, data[0].P);
            Near(1413.5, data[4].P);
            Near(1765.0, data[9].P);
        }

        [Fact]
        public void TubingCurveOfViscousOil()
        {
            InputModel well = W();
            // Lowering API to 18 and raising oil viscosity to 50 cP lifts the pressure at the
            // first rate from 1004.3 to 2064.1.
            well.API = 18;
            well.viso = 50;
            var data = HagedornBrown.Calculation(well, Tubing).QPData;
            Near(2064.1, data[0].P);
            Near(2723.9, data[4].P);
        }

        [Fact]
        public void OperatingPointOfWellW()
        {
            QPModel oc = OperatingCondition.Calculation(Vogel.Calculation(W()), HagedornBrown.Calculation(W(), Tubing));
            Near(1398.0, oc.Q);
            Near(1558.6, oc.P);
        }
    }
}
