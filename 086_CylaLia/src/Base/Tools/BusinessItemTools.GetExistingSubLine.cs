/*
 * Finds the sub-line of a document line that matches a batch number, and optionally a bin and an
 * entry number, returning it or null. It matches on distribution number first, falls back to
 * AbsEntry, then confirms the bin against the line's bin allocations.
 */
using System.Linq;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Base.Extensions;
namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        /// <summary>
        /// For Goods Receipt PO with DistNumber(LOT) and selected BIN
        /// </summary>
        /// <param name="absEntry">Added for PO Return</param>
        public static SubBusinessItemContainer GetExistingSubLine(SubBusinessItemContainer line, string distNumber, int binAbs = 0, int absEntry = -1)
        {
            SubBusinessItemContainer found;
            if (binAbs > 0)
            {
                // A sub-line with no BinAbs property still matches on its batch alone; the bin is
                // checked against the allocations below.
                found = line.SubLines.FirstOrDefault(b => b["DistNumber"].Equals(distNumber, System.StringComparison.InvariantCultureIgnoreCase) && ((b.Properties.Exists(w => w.Name.EqualsICIC("BinAbs")) && b["BinAbs"] == binAbs) || !b.Properties.Exists(w => w.Name.EqualsICIC("BinAbs"))));
            }
            else
            {
                found = line.SubLines.FirstOrDefault(b => b["DistNumber"].Equals(distNumber, System.StringComparison.InvariantCultureIgnoreCase));
            }
            // With an empty distNumber, an AbsEntry search replaces any earlier match; with
            // absEntry below zero, the earlier result stands.
            if (found == null || string.IsNullOrEmpty(distNumber))
            {
                if (absEntry >= 0)
                    found = line.SubLines.Where(k => k.Properties.Exists(z => z.Name.EqualsICIC("AbsEntry"))).FirstOrDefault(b => b["AbsEntry"].Equals(absEntry));
            }
            // A bin match holds only if some allocation has the same LineId and that BinAbsEntry;
            // otherwise the result is null.
            if (found != null && binAbs > 0)
            {
                var lId = found["LineId"];
                if (line.BinAllocations.FirstOrDefault(bn => bn["LineId"] == lId && bn["BinAbsEntry"] == binAbs) == null)
                    found = null;

            }
            return found;
        }
    }
    }
