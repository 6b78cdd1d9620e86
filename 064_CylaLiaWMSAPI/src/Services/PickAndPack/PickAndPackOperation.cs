/*
 * Holds a pick entry number, a line number and a from-quantity for one pick-and-pack step, each in
 * a private field behind a plain property that accepts any value without checks.
 */
using CylaLia.WMS.API.Base;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickAndPackOperation
    {
        private int pickAbsEntry;
        private int wmsLineNum;
        private double fromQty;
        public int PickAbsEntry
        {
            get { return pickAbsEntry; }
            set { pickAbsEntry = value; }
        }

        public int WmsLineNum
        {
            get { return wmsLineNum; }
            set { wmsLineNum = value; }
        }

        public double FromQty
        {
            get { return fromQty; }
            set { fromQty = value; }
        }
    }
}
