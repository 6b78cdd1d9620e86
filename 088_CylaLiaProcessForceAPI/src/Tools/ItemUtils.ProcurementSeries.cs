/*
 * Reads subcontracting procurement settings from the @CT_PF_CONFIG table, one column per method:
 * whether procurement produces requests or orders, and the document series for purchase requests,
 * purchase orders and goods receipt POs. Each method builds a QueryManager on that table, selects
 * one result field and runs it with the token as the parameter. It then returns the first field of
 * the recordset, which the using block disposes. The methods share no state and need no call
 * order.
 */
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class SubContracting
        {
            /// <summary>
            /// Only the exact stored value "PR" yields Request; any other value, empty included,
            /// yields Order.
            /// </summary>
            public static CylaLia.ProcessForce.API.Tools.ItemUtils.SubContracting.ProcurmentDocumentType
              GetProcurmentDocumentType(string token)
            {
                using (var recordset = new CylaLia.Core.DI.Database.QueryManager()
                {
                    SimpleTableName = "@CT_PF_CONFIG"
                }.SetSimpleResultFields("U_ProDocType").ExecuteSimpleParameters(token))
                    return recordset.Fields.Item(0).Value == "PR" ? CylaLia.ProcessForce.API.Tools.ItemUtils.SubContracting.ProcurmentDocumentType.Request : CylaLia.ProcessForce.API.Tools.ItemUtils.SubContracting.ProcurmentDocumentType.Order;
            }

            /// <summary>
            /// The three series readers differ only in the column they read.
            /// </summary>
            public static int GetProcurmentRequestSeries(string token)
            {
                using (var recordset = new CylaLia.Core.DI.Database.QueryManager()
                {
                    SimpleTableName = "@CT_PF_CONFIG"
                }.SetSimpleResultFields("U_ProSrsPurReq").ExecuteSimpleParameters(token))
                    return recordset.Fields.Item(0).Value;
            }

            public static int GetProcurmentOrderSeries(string token)
            {
                using (var recordset = new CylaLia.Core.DI.Database.QueryManager()
                {
                    SimpleTableName = "@CT_PF_CONFIG"
                }.SetSimpleResultFields("U_ProSrsPurOrd").ExecuteSimpleParameters(token))
                    return recordset.Fields.Item(0).Value;
            }

            public static int GetGoodsReceiptPOSeries(string token)
            {
              using (var recordset = new CylaLia.Core.DI.Database.QueryManager()
              {
                SimpleTableName = "@CT_PF_CONFIG"
              }.SetSimpleResultFields("U_ProSrsGoodsRcpPO").ExecuteSimpleParameters(token))
                return recordset.Fields.Item(0).Value;
            }
        }
    }
}
