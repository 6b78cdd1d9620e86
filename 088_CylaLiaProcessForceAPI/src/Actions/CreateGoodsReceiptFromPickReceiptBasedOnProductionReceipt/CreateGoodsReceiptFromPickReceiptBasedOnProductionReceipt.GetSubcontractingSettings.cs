/*
 * Reads two subcontracting settings from the configuration table: whether to create a goods
 * receipt PO, and its numbering series. When no series is stored, it falls back to the default
 * series for document type "20".
 */
using CylaLia.Core.DI.Database;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core;
using static CylaLia.Core.DI.Database.Parameters;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    internal partial class CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : PFAction, ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
    {
        private void GetSubcontractingSettings(out bool createGoodsReceiptPO, out int GoodsReceiptPOSeries)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_CONFIG";
            qm.SetSimpleResultFields("U_SbcntCrtGrPO", "U_ProSrsGoodsRcpPO");
            using (var rs = qm.ExecuteSimpleParameters(this.Token))
            {
                // Only an exact "Y" yields true; "N" or any other value gives false.
                createGoodsReceiptPO = rs.Fields.Item(0).Value == "Y";
                GoodsReceiptPOSeries = rs.Fields.Item(1).Value;
            }
            int firstAvailable = 0;
            // A stored series of 0 triggers the default-series lookup, while a stored 5 is kept.
            if (GoodsReceiptPOSeries <= 0)
            {
                GoodsReceiptPOSeries = DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(this.Token), "20", out firstAvailable);
            }
        }
    }
}
