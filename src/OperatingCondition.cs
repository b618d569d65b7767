/*
 * Finds the operating point where an IPR table and a TPR table meet. It scans for the first sign
 * change in their pressure difference, then intersects straight segments across that bracket. It
 * returns Q and P of -1 when the curves never cross.
 */
using Nodal.ViewModel;
using Nodal.Model;

namespace Nodal.Function
{
    public class OperatingCondition
    {
        public static QPModel Calculation(QPViewModel IPRTable, QPViewModel TPRTable)
        {

            double dPstart = 0.0, dPend = 0.0;
            bool crossed = false;
            double dq = 0;
            int i2 = 0;
            QPModel OC = new QPModel();

            //find out where the order is different
            for (int i0 = 2; i0 < IPRTable.QPData.Count; ++i0)
            {
                // IPR point i0-1 is compared with TPR point i0-2, so the TPR table is read one
                // index behind. This pairs equal rates when the TPR table starts one step later.
                // The TPR table needs at least IPR.Count - 1 points.
                dPstart = IPRTable.QPData[i0 - 1].P - TPRTable.QPData[i0 - 2].P;
                dPend = IPRTable.QPData[i0].P - TPRTable.QPData[i0 - 1].P;
                if (dPstart * dPend <= 0)
                {
                    crossed = true;
                    i2 = i0;
                    break;
                }
            }
            if (crossed)
            {
                dq = IPRTable.QPData[i2].Q - IPRTable.QPData[i2 - 1].Q;
                double TPRslope = (TPRTable.QPData[i2 - 1].P - TPRTable.QPData[i2 - 2].P) / dq;
                double IPRslope = (IPRTable.QPData[i2].P - IPRTable.QPData[i2 - 1].P) / dq;
                // Intersects the two straight segments over the bracket. Both are assumed to have
                // the same step, dq.
                OC.Q = (TPRslope * TPRTable.QPData[i2 - 2].Q - IPRslope * IPRTable.QPData[i2 - 1].Q + dPstart) / (TPRslope - IPRslope);
                OC.P = TPRslope * (OC.Q - TPRTable.QPData[i2 - 1].Q) + TPRTable.QPData[i2 - 1].P;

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
