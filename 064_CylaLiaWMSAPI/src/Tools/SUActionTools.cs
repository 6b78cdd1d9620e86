/*
 * Normalises item management codes and builds predicates that find the parent document line a
 * storage unit action belongs to. The two mapping methods accept either code spelling and return
 * the short or long form. The predicates match on pick entry and line, base document entry and
 * line, and item code; only the first also weighs the bin.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Services.SUAction;
using System;

namespace CylaLia.WMS.API.Tools
{
    public class SUActionTools
    {
        /// <summary>
        /// Either spelling maps to the short form, so "BN" gives "B". Null or any unknown code
        /// falls to default and returns an empty string.
        /// </summary>
        public static string GetManageType(string mng)
        {
            switch (mng)
            {
                case "B":
                case "BN":
                    return "B";

                case "S":
                case "SN":
                    return "S";

                case "N":
                case "None":
                    return "N";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The long form is returned, so "S" and "SN" both give "SN".
        /// </summary>
        public static string GetManageTypeWMS(string mng)
        {
            switch (mng)
            {
                case "B":
                case "BN":
                    return "BN";

                case "S":
                case "SN":
                    return "SN";

                case "N":
                case "None":
                    return "None";

                default:
                    return string.Empty;
            }
        }

        public static Func<SubBusinessItemContainer, bool> FindLineInParent(StorageUnitAction suactionLine)
        {
            // Item codes compare case-insensitively. The bin test fails only when both bins are
            // positive and differ: action bin 5 matches a line bin of 0, but not a line bin of 7.
            return l => l["PickAbsEntry"] == suactionLine.PickAndPackEntry && l["PickLineNum"] == suactionLine.PickAndPackLineNum && l["BaseDocEntry"] == suactionLine.BaseDocEntry && l["BaseDocLineNum"] == suactionLine.BaseDocLineNum && suactionLine.ItemCode.Equals(l["ItemCode"], StringComparison.InvariantCultureIgnoreCase) && (suactionLine.BinAbs > 0 && l["PKL2BinAbs"] > 0 && l["PKL2BinAbs"] == suactionLine.BinAbs || suactionLine.BinAbs <= 0 || l["PKL2BinAbs"] <= 0);
        }

        /// <summary>
        /// Same keys as FindLineInParent, but the line matches whatever bins either side holds.
        /// </summary>
        public static Func<SubBusinessItemContainer, bool> FindLineInParentWithoutBinChecking(StorageUnitAction suactionLine)
        {
            return l => l["PickAbsEntry"] == suactionLine.PickAndPackEntry && l["PickLineNum"] == suactionLine.PickAndPackLineNum && l["BaseDocEntry"] == suactionLine.BaseDocEntry && l["BaseDocLineNum"] == suactionLine.BaseDocLineNum && suactionLine.ItemCode.Equals(l["ItemCode"], StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
