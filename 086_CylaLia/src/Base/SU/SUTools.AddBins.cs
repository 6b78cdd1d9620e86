/*
 * Records a quantity moved between bins as bin allocation entries on a source and a target
 * sub-item, handling each side only when its warehouse has bins enabled. A matching allocation
 * with the same bin and line id is topped up only when the sub-line already exists or the item's
 * manage type is "N"; otherwise a new entry is appended.
 */
using static CylaLia.WebAPI.Model.BusinessItem.SubBusinessItems;
using System;
using System.Linq;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Connection;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Warehouse;

namespace CylaLia.Base.SU
{
    public partial class SUTools
	
    {
        #region AddBins
        /// <summary>
        /// Both sides receive the same amounts, so a btQty of 5 adds 5 to the source bin entry and
        /// 5 to the target bin entry.
        /// </summary>
        private void AddBins(string toWhsCode, string fromWhsCode, int fromBinAbs, int toBinAbs, SubBusinessItemContainer item
                                  , bool subLineFromExist, SubBusinessItemContainer fromItm, SubBusinessItemContainer toItm, int toBinRefNum, int fromBinRefNum
                                  , double btQty, double quantityBaseUnits)
        {
            if (Connection.BinEnabled(fromWhsCode))
            {
                // An allocation without a LineId value is compared as line id 0.
                var fTmp = fromItm.BinAllocations.FirstOrDefault(bn => (bn["BinAbsEntry"] == fromBinAbs) && bn.GetValue("LineId", 0) == fromBinRefNum);
                // When neither condition holds, a new entry is appended even if a matching one
                // exists, so several entries can share a bin and line id.
                if ((subLineFromExist || item["ManageType"].ToString().Equals("N", StringComparison.InvariantCultureIgnoreCase)) && fTmp != null)
                {

                    fTmp["Quantity"] += btQty;
                    fTmp["QuantityBaseUnits"] += quantityBaseUnits;
                }
                else
                {
                    fTmp = new SubBusinessItemContainer();
                    fTmp["BinAbsEntry"] = fromBinAbs;
                    fTmp["Quantity"] = btQty;
                    fTmp["QuantityBaseUnits"] = quantityBaseUnits;
                    fTmp["LineId"] = fromBinRefNum;
                    fromItm.BinAllocations.Add(fTmp);
                }
            }

            if (Connection.BinEnabled(toWhsCode))
            {
                var tTmp = toItm.BinAllocations.FirstOrDefault(bn => (bn["BinAbsEntry"] == toBinAbs) && bn.GetValue("LineId", 0) == toBinRefNum);
                if ((subLineFromExist || item["ManageType"].ToString().Equals("N", StringComparison.InvariantCultureIgnoreCase)) && tTmp != null)
                {
                    tTmp["Quantity"] += btQty;
                    tTmp["QuantityBaseUnits"] += quantityBaseUnits;
                }
                else
                {
                    tTmp = new SubBusinessItemContainer();
                    tTmp["BinAbsEntry"] = toBinAbs;
                    tTmp["Quantity"] = btQty;
                    tTmp["QuantityBaseUnits"] = quantityBaseUnits;
                    // Only target entries carry a BinAction; source entries are added without one.
                    tTmp["BinAction"] = "to";
                    tTmp["LineId"] = toBinRefNum;
                    toItm.BinAllocations.Add(tTmp);
                }
            }
        }
		#endregion
    }
}
