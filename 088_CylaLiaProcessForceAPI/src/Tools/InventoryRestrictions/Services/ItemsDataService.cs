/*
 * Fetches item group and unit-of-measure data for the items in a set of bin transfers, but only
 * when a bin restriction requires it. GetExtendedItemsData inspects the restriction types and
 * collects the transfers' non-empty item codes. It hands those codes to GetGroupAndUoMData, which
 * runs one query with the Token and maps each row to ItemsExtendedData. If no restriction needs
 * this data, the caller gets an empty list and no query runs.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services.Queries;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services {
    internal class ItemsDataService : IItemsDataService {
        public string Token { get; set; }

        public ItemsDataService(string token) {
            Token = token;
        }
        public IEnumerable<ItemsExtendedData> GetExtendedItemsData(IEnumerable<BinLocationTransfer> dataToCheck, IEnumerable<BinLocationRestrictions> restrictions) {
            var result = new List<ItemsExtendedData>();
            
            // The lookup runs if any restriction limits item groups, units of measure, UoM groups,
            // or batches to a single batch. For every other combination, the result stays empty.
            if (restrictions.Any(p=> p.ItemRestrictionType == ItemRestrictions.SingleItemGroupOnly ||
                                     p.ItemRestrictionType == ItemRestrictions.SpecificItemGroup ||
                                     p.UomRestrictionType == UomRestrictions.SingleUomOnly || 
                                     p.UomRestrictionType == UomRestrictions.SpecificUom ||
                                     p.UomRestrictionType == UomRestrictions.SingleUomGroupOnly || 
                                     p.UomRestrictionType == UomRestrictions.SpecificUomGroup|| 
                                     p.BatchRestrictionType == BatchRestrictions.SingleBatch
                )
            ) {
                // Transfers with a null or empty ItemCode are dropped before the lookup. Repeated
                // codes are passed on unchanged, without removing duplicates.
                result.AddRange(GetGroupAndUoMData(dataToCheck.Where(x=>!string.IsNullOrEmpty(x.ItemCode)).Select(x=> x.ItemCode)));

            }

            return result;
        }
        private IEnumerable<ItemsExtendedData> GetGroupAndUoMData(IEnumerable<string> itemCodes) {
            var result = new List<ItemsExtendedData>();

            // With no item codes left after filtering, the query is skipped entirely.
            if (!itemCodes.Any()) return result;

            using (var recordSet = InventoryRestrictionsQueries.GetGroupAndUoMData(Token, itemCodes)) {
                int recordsCount = recordSet.RecordCount;
                if (recordsCount == 0) return result;
                // The loop runs exactly RecordCount times, reading the current row and then moving
                // the cursor forward.
                for (var i = 0; i < recordsCount; i++) {
                    result.Add(new ItemsExtendedData(
                        itemCode: recordSet.Fields.Item("ItemCode").Value,
                        itemGroup: recordSet.Fields.Item("ItemGroup").Value,
                        itemGroupCode: recordSet.Fields.Item("ItemGroupCode").Value,
                        uomEntry: recordSet.Fields.Item("InventoryUoM").Value,
                        uomCode: recordSet.Fields.Item("InventoryUoMCode").Value,
                        uomGroup: recordSet.Fields.Item("UoMGroup").Value,
                        uomGroupCode: recordSet.Fields.Item("UoMGroupCode").Value)
                    );
                    recordSet.MoveNext();
                }

                // Returning inside the using block still disposes the record set once the list is
                // built.
                return result;
            }
        }

    }
}
