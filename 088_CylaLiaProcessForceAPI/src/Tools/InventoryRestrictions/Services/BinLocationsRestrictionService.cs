/*
 * Turns a set of bin location entry numbers into BinLocationRestrictions objects by running a
 * query through InventoryRestrictionsQueries with the service's token and reading the returned
 * recordset row by row. Field accessors are looked up once, then the loop reads their values and
 * advances the cursor. Once the query has run, the recordset is disposed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services.Queries;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums;
 using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services
{
    /// <summary>
    /// Service for Bin Locations
    /// </summary>
    class BinLocationsRestrictionService : IBinLocationsRestrictionService
    {
        /// <summary>
        /// Passed to every query this service runs; set by the constructor but publicly settable
        /// afterwards.
        /// </summary>
        public string Token { get; set; }


        public BinLocationsRestrictionService(string token) => Token = token;

        /// <summary>
        /// Gets Bin Location Restrictions
        /// </summary>
        /// <param name="binLocations">Bin Locations</param>
         [Log]
        public IEnumerable<BinLocationRestrictions> GetBinRestrictions(IEnumerable<int> binLocations)
        {
            var result = new List<BinLocationRestrictions>();

            // An empty input returns an empty list before any query is made.
            if (!binLocations.Any())
                return result;

            CTRecordset recordSet = InventoryRestrictionsQueries.GetBinLocationRestrictions(Token, binLocations);

            try
            {
                // The row count, not an end-of-data check, decides how many times the loop runs.
                var cnt = recordSet.RecordCount;
                if (cnt == 0)
                    return result;

                // The loop never fetches these again, so it relies on each field's Value following
                // the recordset's current row after MoveNext.
                var f_BinLocation = recordSet.Fields.Item("AbsEntry");
                var f_Bin = recordSet.Fields.Item("BinCode");
                var f_ReceiveBin = recordSet.Fields.Item("ReceiveBin");
                var f_MinLevel = recordSet.Fields.Item("MinLevel");
                var f_MaxLevel = recordSet.Fields.Item("MaxLevel");
                var f_IRestrictType = recordSet.Fields.Item("ItmRtrictT");
                var f_SpcItmCode = recordSet.Fields.Item("SpcItmCode");
                var f_SpcItmGroupCode = recordSet.Fields.Item("SpcItmGrpC");
                var f_ItmGroupCode = recordSet.Fields.Item("ItemGroupCode");
                var f_URestrictType = recordSet.Fields.Item("UoMRtrict");
                var f_SpUoMCode = recordSet.Fields.Item("SpcUoMCode");
                var f_UomCode = recordSet.Fields.Item("UomCode");
                var f_SpcUGPCode = recordSet.Fields.Item("SpcUGPCode");
                var f_UomGroupCode = recordSet.Fields.Item("UomGroupCode");
                var f_SingleBatch = recordSet.Fields.Item("SngBatch");
                var f_BinRestrictType = recordSet.Fields.Item("RtrictType");

                for (int i = 0; i < cnt; ++i)
                {
                    // The flag columns count as true only for "Y" in any case, so "y" gives true
                    // and "N" or anything else gives false. A true SngBatch becomes
                    // BatchRestrictions value 1, otherwise 0. The restriction-type columns are
                    // cast directly to their enum types.
                    result.Add(new BinLocationRestrictions(
                        f_BinLocation.Value,
                        f_Bin.Value,
                        f_ReceiveBin.Value.ToString().Equals("Y", StringComparison.InvariantCultureIgnoreCase),
                        f_MinLevel.Value, f_MaxLevel.Value,
                        (ItemRestrictions)f_IRestrictType.Value, f_SpcItmCode.Value, f_SpcItmGroupCode.Value, f_ItmGroupCode.Value,
                        (UomRestrictions)f_URestrictType.Value, f_SpUoMCode.Value, f_UomCode.Value, f_SpcUGPCode.Value, f_UomGroupCode.Value,
                        f_SingleBatch.Value.ToString().Equals("Y", StringComparison.InvariantCultureIgnoreCase) ? (BatchRestrictions)1 :0,
                        (TransactionRestrictions)(f_BinRestrictType.Value)
                    ));
                    // Without this step every list entry would repeat the first row's values.
                    recordSet.MoveNext();
                }
                return result;

            }
            finally
            {
                // Runs on the zero-row early return and when a field lookup throws, as well as
                // after a full read.
                if (recordSet != null)
                    recordSet.Dispose();
            }
        }
    }
}
