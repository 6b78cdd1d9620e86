/*
 * Holds two static helpers for business item containers. One filters a line's bin allocation rows
 * by bin entry, and optionally by line id or distribution number. The other appends a
 * zero-quantity item line to a child of a business item, reading item data through the
 * connection's company object. AddNewItem changes the passed value in place and returns that same
 * object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        /// <summary>
        /// The filter is chosen in this order: a lineID of 0 or more wins; else a non-empty
        /// distNumber is used only if the first allocation row has a DistNumber property; else rows
        /// are matched by bin alone. Example: lineID -1 and distNumber "" return every row whose
        /// BinAbsEntry equals binAbs, possibly an empty list.
        /// </summary>
        public static List<SubBusinessItemContainer> GetBinsFromLine(SubBusinessItemContainer line,  int binAbs, Int32 lineID = -1,string distNumber="")
        {


            List<SubBusinessItemContainer> bins = null;
            if (lineID > -1)
            {
                bins = line.BinAllocations.Where(b => b["LineId"] == lineID && b["BinAbsEntry"] == binAbs).ToList();
            }
            else
            if(!string.IsNullOrEmpty( distNumber) && line.BinAllocations.Count > 0 && line.BinAllocations[0].Properties.Exists(k=>k.Name.EqualsICIC("DistNumber")))
            {
                // DistNumber is compared case-insensitively under the invariant culture.
                bins = line.BinAllocations.Where(b => b["BinAbsEntry"] ==binAbs && b.GetValue<string>("DistNumber").Equals(distNumber,StringComparison.InvariantCultureIgnoreCase)).ToList();
            }
            else
            {
                bins = line.BinAllocations.Where(b => b["BinAbsEntry"] == binAbs).ToList();
            }

            return bins;
        }

        /// <summary>
        /// Returns value with no line added when itemCode is empty, the item key is not found, or
        /// the item is already on the chosen child.
        /// </summary>
        public static BusinessItem AddNewItem(WMSConnection conn, BusinessItem value, string itemCode, string whsCode, string childId="")
        {
            if (string.IsNullOrEmpty(itemCode))
            {
                return value;
            }
            SubBusinessItem child=null;

            if (value.Childs.Count == 0)
            {
                // A business item with no children gets a fresh child, which the fallback below
                // then selects.
                value.Childs.Add(new SubBusinessItem());
            }
            else if(!string.IsNullOrEmpty(childId))
            {
                child = value.Childs.FirstOrDefault(cc => cc.Id.Equals(childId,StringComparison.InvariantCultureIgnoreCase)); 
            }
            // Falls back to the first child when childId is empty or matches no child Id.
            if(child==null)
            {
                child = value.Childs[0];
            }

            // A case-insensitive ItemCode match on any existing line skips the add.
            if (child.Properties.Count(pp => pp.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)) == 0)
            {
                var oItems = conn.Company.GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oItems) as CylaLia.BaseLayer.DI.Items;
                if (!oItems.GetByKey(itemCode))
                {
                    ((IDisposable)oItems).Dispose();
                    return value;
                }
                // Warehouse order: the argument, then the item's default warehouse, then
                // WhsInfo.WarehouseCode.
                if(string.IsNullOrEmpty(whsCode))
                {
                    whsCode = oItems.DefaultWarehouse;
                    if(string.IsNullOrEmpty(whsCode))
                    {
                        whsCode = oItems.WhsInfo.WarehouseCode;
                    }
                }

                var prs = new BusinessProperties();


                prs.Add(new BusinessProperty() { Name = "Completed", Value = "1" });
                prs.Add(new BusinessProperty() { Name = "DocEntry", Value = -1 });
                prs.Add(new BusinessProperty() { Name = "LineNum", Value = -1 });

                prs.Add(new BusinessProperty() { Name = "ItemCode", Value = itemCode});
                prs.Add(new BusinessProperty() { Name = "ItemName", Value = oItems.ItemName });
                prs.Add(new BusinessProperty() { Name = "Quantity", Value = 0 });
                prs.Add(new BusinessProperty() { Name = "OpenQuantity", Value = 0 });
                prs.Add(new BusinessProperty() { Name = "WhsCode", Value = whsCode });
                prs.Add(new BusinessProperty() { Name = "DisplayQty", Value = $"{0}/{0}" });

                var defaultUOM = oItems.InventoryUoMEntry;
                string UoM = conn.GetUomCodeByUomEntry(defaultUOM);
                prs.Add(new BusinessProperty() { Name = "UoM", Value = UoM });

                int l = 0;
                if (child.Properties.Count > 0)
                {
                    // The new number is the last line's WMSLineNum plus one, so a last value of 4
                    // gives 5, and an empty child starts at 0.
                    l = child.Properties[child.Properties.Count - 1]["WMSLineNum"] + 1;
                }
                prs.Add(new BusinessProperty() { Name = "WMSLineNum", Value = l, DataType=PropertyDataType.BOInt });
                prs.Add(new BusinessProperty() { Name = "Highlighted", Value = false });

                child.Properties.Add(new SubBusinessItemContainer() { Properties = prs });
                ((IDisposable)oItems).Dispose();
            }

            return value;
        }

    }
}
