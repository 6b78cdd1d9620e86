/*
 * Reads per-item stock quantities for a set of bin locations. GetQuantityForBins reduces the
 * restriction records to their AbsEntry values and passes them to a private reader. The reader
 * runs one query with the service's Token and copies each returned row into a BinLocationQuantity.
 * Token is set once in the constructor and reused for every query.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services.Queries;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services {
    internal class BinLocationsQuantityService : IBinLocationsQuantityService {
        public string Token { get; set; }

        public BinLocationsQuantityService(string token) {
            Token = token;
        }

        private List<BinLocationQuantity> GetBinLocationQuantities (IEnumerable<int> binAbs) {
            var result = new List<BinLocationQuantity>();
            
            // An empty set of bins skips the database query and returns an empty list.
            if (!binAbs.Any()) {
                return new List<BinLocationQuantity>();
            }

            using (var recordSet = InventoryRestrictionsQueries.GetBinLocationQuantities(Token, binAbs)) {
                int recordsCount = recordSet.RecordCount;
                // A query that returns no rows yields the same empty list as an empty input.
                if (recordsCount == 0) return result;
                for (var i = 0; i < recordsCount; i++) {
                    // Two constructor arguments are passed as empty strings instead of being read
                    // from the row. All other values come straight from the named columns.
                    result.Add(new BinLocationQuantity(
                        recordSet.Fields.Item("ItemCode").Value,
                        "",
                        recordSet.Fields.Item("ItemGroup").Value,
                        recordSet.Fields.Item("ItemGroupCode").Value,
                        recordSet.Fields.Item("InventoryUoM").Value,
                        recordSet.Fields.Item("InventoryUoMCode").Value,
                        recordSet.Fields.Item("UoMGroup").Value,
                        recordSet.Fields.Item("UoMGroupCode").Value,
                        recordSet.Fields.Item("WhsCode").Value,
                        recordSet.Fields.Item("BinAbs").Value,
                        "",
                        recordSet.Fields.Item("Quantity").Value)
                    );
                    // Advances the cursor so the next iteration reads the following row. Without
                    // it, every entry would repeat the first row.
                    recordSet.MoveNext();
                }

            }

            return result;
        }


        public IEnumerable<BinLocationQuantity> GetQuantityForBins(IEnumerable<BinLocationRestrictions> binLocationRestrictions) {
            return GetBinLocationQuantities(binLocationRestrictions.Select(x=> x.AbsEntry));
        }
    }
}
