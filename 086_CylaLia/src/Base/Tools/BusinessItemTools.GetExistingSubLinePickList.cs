/*
 * Finds an item sub-line of a pick-list line by distribution number, optionally narrowed to a bin,
 * with an AbsEntry fallback, and confirms the bin through the line's bin allocations before
 * returning it or null.
 */
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        public static SubBusinessItemContainer GetExistingSubLinePickList(SubBusinessItemContainer line, string distNumber, int binAbs = 0, int absEntry = -1)
        {
            SubBusinessItemContainer result;
            // With a bin given, a sub-line lacking a BinAbs property still matches; one that has
            // it must equal binAbs.
            if (binAbs > 0)
                result = line.SubLines.FirstOrDefault(b => b["DistNumber"].Equals(distNumber, StringComparison.InvariantCultureIgnoreCase) && b["LineType"].Equals("Item", StringComparison.InvariantCultureIgnoreCase) && (b.Properties.Exists(w => w.Name.EqualsICIC("BinAbs")) && b["BinAbs"] == binAbs || !b.Properties.Exists(w => w.Name.EqualsICIC("BinAbs"))));
            else
                result = line.SubLines.FirstOrDefault(b => b["DistNumber"].Equals(distNumber, StringComparison.InvariantCultureIgnoreCase) && b["LineType"].Equals("Item", StringComparison.InvariantCultureIgnoreCase));
            // An empty distNumber sends even a found sub-line to the AbsEntry lookup, which
            // replaces it, possibly with null, when absEntry is zero or more.
            if (result == null || string.IsNullOrEmpty(distNumber))
            {
                if (absEntry >= 0)
                {
                    result = line.SubLines.Where(k => k.Properties.Exists(z => z.Name.EqualsICIC("AbsEntry")) && k["LineType"].Equals("Item", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault(b => b["AbsEntry"].Equals(absEntry));

                }


            }
            if (result != null)
            {
                if (binAbs > 0)
                {
                    var lId = result["LineId"];
                    // A sub-line admitted without a BinAbs property is still rejected here unless
                    // an allocation ties its LineId to binAbs.
                    if (line.BinAllocations.FirstOrDefault(bn => bn["LineId"] == lId && bn["BinAbsEntry"] == binAbs) == null)
                    {
                        result = null;

                    }
                }
            }
            return result;

        }
    }
}
