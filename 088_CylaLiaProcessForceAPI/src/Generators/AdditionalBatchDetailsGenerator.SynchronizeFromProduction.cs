/*
 * Copies additional batch details from a document object onto an SAP Business One batch record and
 * saves it, and creates details for batches of a production order that have none. Synchronize sets
 * the standard batch properties and a fixed list of user fields, then copies every UDF the
 * document reports, and finally sends the batch to the service. GenerateBatchDetailsFromProduction
 * walks a query result and calls GenerateABTFromProd once per item and batch-number pair.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Generators
{
    public partial class AdditionalBatchDetailsGenerator
    {
        /// <summary>
        /// Values are only set on batch in memory and nothing reaches the service until the single
        /// Update call at the end.
        /// </summary>
        internal static void Synchronize(IAdditionalBatchDetails udo, BatchNumberDetail batch, BatchNumberDetailsService service)
        {
            try
            {

                batch.AdmissionDate = udo.U_AdmDate;
                batch.BatchAttribute1 = udo.U_MnfSerial;
                batch.BatchAttribute2 = udo.U_LotNumber;
                batch.Details = udo.U_Notes;
                batch.ExpirationDate = udo.U_ExpiryDate;
                batch.ManufacturingDate = udo.U_VndDate;
                // Status, QC action and QC status go through their converters instead of being
                // copied raw.
                batch.Status = BatchStatusConverter.Convert(udo.U_Status);
                var fields = batch.UserFields;

                fields.Item("U_ExpiryTime").Value = udo.U_ExpiryTime;
                fields.Item("U_SupNumber").Value = udo.U_SupNumber;
                fields.Item("U_BaseEntry").Value = udo.U_BaseEntry;
                fields.Item("U_BaseType").Value = udo.U_BaseType;                
                fields.Item("U_ConsDate").Value = udo.U_ConsDate;
                fields.Item("U_InDate").Value = udo.U_InDate;
                fields.Item("U_LstInDate").Value = udo.U_LstInDate;
                fields.Item("U_MnfDocEntry").Value = udo.U_MnfDocEntry;
                fields.Item("U_NxtInDate").Value = udo.U_NxtInDate;
                fields.Item("U_Revision").Value = udo.U_Revision;
                fields.Item("U_RevisionDesc").Value = udo.U_RevisionDesc;
                fields.Item("U_WCoDate").Value = udo.U_WCoDate;
                fields.Item("U_WExDate").Value = udo.U_WExDate;
                fields.Item("U_QCADate").Value = udo.U_QCADate;
                fields.Item("U_QCSDate").Value = udo.U_QCSDate;
                fields.Item("U_QCAction").Value = QCActionConverter.Convert(udo.U_QCAction);
                fields.Item("U_QCStatus").Value = QCStatusConverter.Convert(udo.U_QCStatus);
                fields.Item("U_Remarks").Value = udo.U_Remarks;
                fields.Item("U_BestBefDate").Value = udo.U_BestBefDate;
                fields.Item("U_Origin").Value = udo.U_Origin;
                // Runs after the fixed fields, so a UDF name matching one set above is written
                // again with the UDF's own value.
                foreach (var udfName in udo.UDFItems.getUDFNames())
                {
                    try
                    {
                        dynamic value = udo.UDFItems.Item(udfName).Value;

                        // The batch field's current value type decides the coercion, so a double
                        // 5.0 bound for an int field becomes 5, while other types pass unchanged.
                        if (batch.UserFields.Item(udfName).Value is int)
                            value = Convert.ToInt32(value);
                        batch.UserFields.Item(udfName).Value = value;
                    }
                    catch (System.Exception e)
                    {
			            // A failing UDF is registered and skipped, so the loop continues and the
			            // batch is still updated.
			            ExceptionHandler.RegisterError("Additional Batch Synchronization UDF Exception", true, e);
                    }
                }
                service.Update(batch);
            }
            catch (System.Exception)
            {
                throw;
            }

        }

        internal static void GenerateBatchDetailsFromProduction(string Token, int PORDocEntry)
        {
            // Only the keys matter here and they hold pairs already generated during this call.
            var processedBatches = new System.Collections.Generic.Dictionary<string, string>();
            using (CylaLia.Core.DI.Database.CTRecordset recordset = CylaLia.ProcessForce.API.Queries.Query.SystemQueries.GetMissingBatchesForProdReceipt(Token, PORDocEntry))
            {
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    string ItemCode = recordset.Fields.Item("ItemCode").Value;
                    int SysNumber = recordset.Fields.Item("SysNumber").Value;
                    // For item "A100" and batch 7 the key is "A100<|:|>7", and the separator keeps
                    // code and number apart.
                    string key = string.Format("{0}<|:|>{1}", ItemCode, SysNumber);
                    if (!processedBatches.ContainsKey(key))
                    {
                        processedBatches.Add(key, ItemCode);
                        // Receives the recordset still on the current row, before MoveNext.
                        GenerateABTFromProd(Token, recordset, ItemCode, SysNumber);
                    }
                    // Runs for duplicate rows too, so every row of RecordCount is passed exactly
                    // once.
                    recordset.MoveNext();
                }
            }
        }

    }
}
