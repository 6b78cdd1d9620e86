/*
 * Looks up sub lines and bin allocations of a line container, optionally narrowed to one bin
 * entry. Both sub line lookups map a bin entry to its allocation, then to the sub line sharing
 * that allocation's LineId, while GetBinFromLine returns the allocation itself.
 */
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        public static SubBusinessItemContainer GetExistingSubLineNoneItem(SubBusinessItemContainer line, int binAbs = 0)
        {
            // Without a bin filter, the result is the first sub line that has no "SUCode"
            // property.
            var result = line.SubLines.Where(k => !k.Properties.Exists(w => w.Name.EqualsICIC("SUCode"))).FirstOrDefault();
            if (binAbs > 0)
            {
                var bin = line.BinAllocations.FirstOrDefault(bn => bn["BinAbsEntry"] == binAbs);
                if (bin == null)
                {
                    // A missing allocation yields null even when a default sub line was found.
                    return null;
                }
                else
                {
                    // This replaces the default and is null if no sub line carries that LineId.
                    result = line.SubLines.FirstOrDefault(prp => prp.Properties["LineId"] == bin["LineId"]);
                }
            }

            return result;
        }

        public static SubBusinessItemContainer GetExistingSubLineNoneItemPickList(SubBusinessItemContainer line, int binAbs = 0)
        {
            var result = line.SubLines.FirstOrDefault();
            if (binAbs > 0)
            {
                // Only allocations whose LineType is "Item" (case-insensitive) count here.
                var bin = line.BinAllocations.FirstOrDefault(bn => bn["BinAbsEntry"] == binAbs && bn["LineType"].Equals("Item", StringComparison.InvariantCultureIgnoreCase));
                if (bin == null)
                {
                    return null;
                }
                else
                {
                    result = line.SubLines.FirstOrDefault(prp => prp.Properties["LineId"] == bin["LineId"] && prp["LineType"].Equals("Item", StringComparison.InvariantCultureIgnoreCase));
                }
            }

            return result;
        }

        public static SubBusinessItemContainer GetBinFromLine(SubBusinessItemContainer line, int binAbs, int lineID = -1)
        {
            SubBusinessItemContainer result = null;
            // The LineId match runs only for a nonnegative lineID when every allocation has a
            // LineId property; with no allocations, All is true and the result is null.
            if (lineID > -1)
                if (line.BinAllocations.All(k => k.Properties.Exists(z => z.Name.EqualsICIC("LineId"))))
                {
                    result = line.BinAllocations.FirstOrDefault(b => b["LineId"] == lineID && b["BinAbsEntry"] == binAbs);
                    return result;
                }
            // The fallback ignores LineId and takes the first allocation for that bin.
            result = line.BinAllocations.FirstOrDefault(b => b["BinAbsEntry"] == binAbs);

            return result;
        }
    }
}
