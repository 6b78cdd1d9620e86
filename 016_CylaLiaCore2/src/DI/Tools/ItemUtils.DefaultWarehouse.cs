/*
 * Reads serial-uniqueness and default-warehouse settings through a token-scoped query helper. The
 * item warehouse lookup falls back to the company-wide default. Constructors set up per-instance
 * timers and reset shared static state.
 */
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System.Threading;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {

        public static SerialUniqueBy GetSerialUniqueBy(string Tokem)
        {
            SerialUniqueBy flags = SerialUniqueBy.None;
            // Only the codes "2", "3" and "4" map to a flag; any other result, including null,
            // leaves None.
            switch (Queries.Query.Queries.GetSerialUniqueBy(Tokem))
            {
                case "2": flags = SerialUniqueBy.MnfSerial; break;
                case "3": flags = SerialUniqueBy.SerialNumber; break;
                case "4": flags = SerialUniqueBy.LotNumber; break;
            }
            return flags;
        }
        public static string GetDefaultItemWarehouse(string token)
        {
            return CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OADM", "DfltWhs");
        }
        public static string GetDefaultItemWarehouseForBranch(string token, int BranchID)
        {
            // The branch id is passed as the value for the BPLId column.
            return CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OBPL", "DflWhs", "BPLId", BranchID);
        }
        public static string GetDefaultWarehouseForItem(string token, string ItemCode)
        {
            string whCode = CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OITM", "DfltWH", "ItemCode", ItemCode);
            // An item with a null or empty DfltWH gets the company default from OADM instead.
            return string.IsNullOrEmpty(whCode) ? GetDefaultItemWarehouse(token) : whCode;
        }
        public ItemUtils()
        {
            // Each instance gets its own timer map, keyed by string.
            timerList = new Dictionary<string, Timer>();
        }
        static ItemUtils()
        {
            _hinfo = null;
            _Quantity_Precision = -1;
            _localCurrency = string.Empty; ;
        }

    }
}
