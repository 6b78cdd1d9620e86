/*
 * Records catch-weight boxes for a pick receipt, in one of two modes chosen by the
 * UpdateStatusCatchWeightItem flag. In the normal mode, each sub-line of a catch-weight item
 * becomes a new box with status 1 if the configuration's auto-receipt flag is Y, or 2 otherwise,
 * and each added box gets a register-log entry. In the update mode, boxes whose box and log rows
 * are both still at 2 for the header's DocEntry are moved to 1 and logged again.
 */
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;
using CylaLia.WMS.API.BusinessObjects.CatchWeight;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.CatchWeight.Transaction
{
    public class CatchWeightPickReceipt : CatchWeightDocument
    {
        public CatchWeightPickReceipt(WMSConnection conn, BusinessItem value, string baseDocType) : base(conn, value, baseDocType)
        {
        }

        public override void Execute()
        {
            bool autoReceipt = AutoReceiptEnabled();


            if (BusinessItem.GetValue<bool>("UpdateStatusCatchWeightItem", false))
            {
                var docEntry = BusinessItem.Header.GetValue<int>("DocEntry");
                var boxTransactions = GetCatchWeightBatchToUpdateStatusAfterReceipt(docEntry);
                foreach (var box in boxTransactions)
                {
                    UpdateStatus(box);
                }
            }
            else
            {
                // Only the first child collection is scanned, and non-catch-weight items are
                // skipped. A missing DocEntry or LineNum is passed on as -1.
                foreach (var prop in BusinessItem.Childs[0].Properties)
                {
                    if (_conn.IsCatchWeightItem(prop.Properties.GetValue<string>("ItemCode")))
                    {
                        foreach (var subLine in prop.SubLines)
                        {
                            AddNewBox(_conn, subLine, prop["ItemCode"], prop["WhsCode"], prop.GetValue<int>("DocEntry", -1), prop.GetValue<int>("LineNum", -1), autoReceipt ? 1 : 2);
                        }
                    }
                }
            }
        }

        private void AddNewBox(WMSConnection conn, SubBusinessItemContainer subLine, string itemCode, string whsCode, int baseDocEntry, int baseLineNum, int status)
        {
            // A sub-line with zero or missing catch weight creates no box and no log entry.
            if (subLine.GetValue<double>("QuantityCatchWeight", 0) == 0) return;

            IBatchCatchWeight box = CylaLia.Core2.CoreManager.GetUDO(conn.Token, "CT_CW_OBTN") as IBatchCatchWeight;

            box.U_ItemCode = itemCode;
            box.U_WhsCode = whsCode;
            box.U_DistNumber = subLine["DistNumber"];
            box.U_Quantity = subLine["QuantityCatchWeight"];
            box.U_Status = status;
            box.Add();

            // The DocEntry is fetched by the box's Code after Add, so the log can link it to the
            // base line.
            int BoxDocEntry = CatchWeightManager.Manager.GetBoxDocEntry(conn, box.Code);

            CatchWeightRegisterLog.Execute(conn, BoxDocEntry, baseDocEntry, BaseDocType, baseLineNum, itemCode, whsCode, subLine["DistNumber"], subLine["QuantityCatchWeight"], status);
        }

        /// <summary>
        /// Checks whether automatic receipt is enabled in the configuration
        /// </summary>
        /// <returns></returns>
        private bool AutoReceiptEnabled()
        {
            string query = "SELECT TOP 1 \"U_AutoReceipt\" FROM \"@CT_PF_CONFIG\"";

            return "Y".Equals(_conn.ExecuteScalar<string>(query));
        }

        private List<SimpleBusinessItem> GetCatchWeightBatchToUpdateStatusAfterReceipt(int docEntry)
        {
            // This returns one row per log entry for docEntry where both the log row and its box
            // are at status 2. Since docEntry is an int, it is embedded directly in the SQL.
            string sql = $@"
SELECT 
    T1.""Code"",
    T0.""U_BaseDocEntry"",
    T0.""U_BaseLineNum""
FROM
    ""@CT_CW_OBTR"" T0
INNER JOIN ""@CT_CW_OBTN"" T1 ON T1.""DocEntry"" = T0.""U_BoxDocEntry"" 
WHERE 
    T0.""U_BaseDocEntry"" = {docEntry}
    AND T0.""U_Status"" = 2
    AND T1.""U_Status"" = 2
";

            return _conn.ExecuteList(sql, out int columns);
        }

        private void UpdateStatus(SimpleBusinessItem box)
        {
            // Rows without a Code are skipped. Otherwise the box is loaded by Code, set to 1 and
            // saved, and logged against the base line from the query row.
            if (string.IsNullOrEmpty(box.Header.GetValue<string>("Code"))) return;
            IBatchCatchWeight newBox = CylaLia.Core2.CoreManager.GetUDO(_conn.Token, "CT_CW_OBTN") as IBatchCatchWeight;
            newBox.GetByKey(box.Header.GetValue<string>("Code"));

            newBox.U_Status = 1;
            newBox.Update();

            CatchWeightRegisterLog.Execute(_conn, newBox.DocEntry, box.Header["U_BaseDocEntry"], BaseDocType, box.Header["U_BaseLineNum"], newBox.U_ItemCode, newBox.U_WhsCode, newBox.U_DistNumber, newBox.U_Quantity, newBox.U_Status);
        }
    }
}
