/*
 * Looks up default warehouse codes and checks item existence through single-value queries run with
 * the caller's token. The per-item lookup falls back to the general default when the item has
 * none.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using CylaLia.Core.DI.Database;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
        internal Dictionary<string, Timer> timerList = new Dictionary<string, Timer>();
        private static HolidaysInfo _hinfo = null;
        private static int _Quantity_Precision = -1;
        private static decimal _minQuantityValue = -1;
        private static int _autoCalcRatio = -1;
        private static string _localCurrency = string.Empty;

        public static string GetDefaultItemWarehouse(string token)
        {
            // No key column is passed, so the DfltWhs value is read from OADM without filtering by
            // any row.
            var def = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<String>(token, "OADM", "DfltWhs");

            return def;
        }

        public static string GetDefaultItemWarehouseForBranch(string token, int BranchID)
        {
            // Filters OBPL on BPLId equal to BranchID and returns that row's DflWhs value.
            var def = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<String>(token, "OBPL", "DflWhs", "BPLId", BranchID);

            return def;
        }

        public static string GetDefaultWarehouseForItem(string token, string ItemCode)
        {
            var def = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OITM", "DfltWH", "ItemCode", ItemCode);

            // A null or empty item warehouse triggers a second query for the OADM default.
            if (string.IsNullOrEmpty(def))
                def = GetDefaultItemWarehouse(token);

            return def;
        }

        public static bool ItemCodeExists(string token,string itemCode)
        {
            var def = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OITM", "ItemCode", "ItemCode", itemCode);

            // The item counts as existing only when the query returns a non-empty ItemCode.
            return !string.IsNullOrEmpty(def);
        }
    }
}
