using Nodal.ViewModel;
using Nodal.Model;

namespace Nodal.Function
{
    /// <summary>
    /// Finds the rate and pressure where the inflow and tubing curves cross.
    /// </summary>
    public class OperatingCondition
    {
        /// <summary>
        /// Returns Q = P = -1 when no crossing is found.
        /// </summary>
        public static QPModel Calculation(QPViewModel IPRTable, QPViewModel TPRTable)
        {

            double term3 = 0.0, term5 = 0.0;
            bool lock1 = false;
            double ddel = 0;
            int i2 = 0;
            QPModel OC = new QPModel();

            //find out where the order is different
            for (int i0 = 2; i0 < IPRTable.QPData.Count; ++i0)
            {
                // The TPR table is one index behind the IPR table, because the IPR starts at Q = 0
                // and the TPR starts at dq. So these compare pressures at equal rates.
                term3 = IPRTable.QPData[i0 - 1].P - TPRTable.QPData[i0 - 2].P;
                term5 = IPRTable.QPData[i0].P - TPRTable.QPData[i0 - 1].P;
                // A sign change or a zero in the difference between the two curves brackets the
                // crossing between the two rates.
                if (term3 * term5 <= 0)
                {
                    lock1 = true;
                    i2 = i0;
                    break;
                }
            }
            if (lock1)
            {
                ddel = IPRTable.QPData[i2].Q - IPRTable.QPData[i2 - 1].Q;
                double TPRin = TPRTable.QPData[i2 - 1].P - TPRTable.QPData[i2 - 2].P;
                double IPRin = (IPRTable.QPData[i2].P - IPRTable.QPData[i2 - 1].P) / ddel;
                double TPRout = TPRin / ddel;
                // Intersects the two straight segments over the bracket. Both are assumed to have
                // the same step, ddel.
                OC.Q = (TPRout * TPRTable.QPData[i2 - 2].Q - IPRin * IPRTable.QPData[i2 - 1].Q + term3) / (TPRout - IPRin);
                OC.P = TPRout * (OC.Q - TPRTable.QPData[i2 - 1].Q) + TPRTable.QPData[i2 - 1].P;

            }
            else
            {
                OC.Q = -1;
                OC.P = -1;
            }
            return OC;
        }
    }
}
