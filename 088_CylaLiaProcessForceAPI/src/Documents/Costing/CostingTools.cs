/*
 * Holds shared costing helpers. A static constructor captures number separators from both the SAP
 * company settings and the current Windows culture, so callers can convert between the two
 * formats. FIFO revaluation services are created once per connection token and then reused from a
 * static cache. A query checks whether cost category 000 is defined.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using SAPbobsCOM;

#endregion

namespace CylaLia.ProcessForce.API.Documents.Costing
{
    internal partial class CostingTools
    {
        /// <summary>
        /// Assigned in the static constructor, which runs before any member is used, so callers see
        /// the company values rather than the empty initial strings.
        /// </summary>
        public static string SapThousandSeparator = "";
        public static string SapDecimalSeparator = "";
        public static string WindowsThousandSeparator = "";
        public static string WindowsDecimalSeparator = "";

        /// <summary>
        /// Keyed by connection token: each token gets one FIFO service, created on its first
        /// request in GetFifoService and returned on every later call.
        /// </summary>
        private static Dictionary<string, MaterialRevaluationFIFOService> fifoDic = new Dictionary<string, SAPbobsCOM.MaterialRevaluationFIFOService>();

        public static Dictionary<string, bool> ItemCostWarehouseManagementStateDictionary = new Dictionary<string, bool>(1);

        private static int PricePrecisionValue = -1;

        static CostingTools()
        {
            // With a UI-bound connection set, the separators come from the company behind
            // CostingToolsToken; otherwise they come from the first registered DI connection, and
            // First throws if none is registered.
            if (ConnectionHolder.UIDIConnection != null)
            {
                var adminInfo = ConnectionHolder.GetCompany(CostingToolsToken.Token).GetCompanyService().GetAdminInfo();
                SapThousandSeparator = adminInfo.ThousandsSeparator;
                SapDecimalSeparator = adminInfo.DecimalSeparator;
            }
            else
            {
                var adminInfo = CylaLia.Core.Connection.Factory.DIConnectionFactory.Connections.First().Value.GetCompany().GetCompanyService().GetAdminInfo();
                SapThousandSeparator = adminInfo.ThousandsSeparator;
                SapDecimalSeparator = adminInfo.DecimalSeparator;
            }

            // Uses the current thread culture; for example, a German culture gives '.' for
            // grouping and ',' for decimals.
            var culture = CultureInfo.CurrentCulture;
            WindowsThousandSeparator = culture.NumberFormat.NumberGroupSeparator;
            WindowsDecimalSeparator = culture.NumberFormat.NumberDecimalSeparator;
        }

        public static MaterialRevaluationFIFOService GetFifoService(string Token)
        {
            // A cache hit returns the stored service without touching the company connection.
            if (fifoDic.ContainsKey(Token))
                return fifoDic[Token];

            var diConnection = ConnectionHolder.GetCompany(Token);
            MaterialRevaluationFIFOService revalService = (MaterialRevaluationFIFOService)diConnection.GetCompanyService().GetBusinessService(ServiceTypes.MaterialRevaluationFIFOService);
            fifoDic.Add(Token, revalService);
            return revalService;
        }

        internal static bool GetIsItemCostManagedPerWarehouse(string Token)
        {
            return GetItemCostWarehouseManagementState(Token);
        }
        internal static bool GetIsDynamicReceiptEvaluationType(string Token)
        {
            return GetReceiptEvaluationType(Token);
        }
        #region CostCatergory

        public static bool CostCategory000Exists(string token)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OCCT";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_CostCode" });
            using (var record = qm.ExecuteSimpleParameters(token, new object[] { "000" }))
            {
                // The absence of any row means category 000 does not exist; a current row with an
                // empty Code counts the same way.
                if (record.RecordCount == 0)
                    return false;
                if (String.IsNullOrEmpty(record.Fields.Item("Code").Value.ToString()))
                    return false;
                return true;
            }
        }
        #endregion
    }
}
