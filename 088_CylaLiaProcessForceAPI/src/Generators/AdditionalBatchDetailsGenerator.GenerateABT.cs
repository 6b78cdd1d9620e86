/*
 * Builds one additional batch details document from a single batch row of a recordset and adds it
 * through the DI layer, recording failures in the passed Result instead of throwing. Field values
 * are read from the row, dates in year 1899 become DateTime.MinValue, and the batch's own status
 * is used unless GetBatchStatusFromPRod returns a different one. Property lines are copied from
 * the item's details, then each document UDF is filled from the same-named row field. After a
 * successful add with an overridden status, ProdSynchrToSAPBAtch writes that status back against
 * the batch's AbsEntry.
 */
using System;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbobsCOM;
using BoDefaultBatchStatus = SAPbobsCOM.BoDefaultBatchStatus;
using static System.Linq.Enumerable;

namespace CylaLia.ProcessForce.API.Generators 
{
    public partial class AdditionalBatchDetailsGenerator
    {
        /// <summary>
        /// Reads only the current row of rec. Errors are appended to rslt, so a caller looping over
        /// many rows can collect every failure and keep going.
        /// </summary>
        private static void GenerateABT(string Token, CTRecordset rec, ref Result rslt)
        {
            // Read before the try so the outer catch can name the item. An exception on this line
            // is not caught here and reaches the caller.
            string ItemCode = rec.Fields.Item("ItemCode").Value;
            try
            {
                int AbsEntry = rec.Fields.Item("AbsEntry").Value;
                int SysNumber = rec.Fields.Item("SysNumber").Value;
                string DistNumber = rec.Fields.Item("DistNumber").Value;
                // Passing the value through Convert.ToInt32 first lets a numeric field of another
                // runtime type still be cast to the enum.
                BoDefaultBatchStatus Status = (BoDefaultBatchStatus)Convert.ToInt32(rec.Fields.Item("Status").Value);
                string RevisionDesc = rec.Fields.Item("U_RevisionDesc").Value;
                int DocEntry = rec.Fields.Item("DocEntry").Value;
                int DocType = rec.Fields.Item("DocType").Value;
                string MnfSerial = rec.Fields.Item("MnfSerial").Value;
                string SupNumber = rec.Fields.Item("U_SupNumber").Value;
                string LotNumber = rec.Fields.Item("LotNumber").Value;
                DateTime ExpDate = rec.Fields.Item("ExpDate").Value;
                DateTime MnfDate = rec.Fields.Item("MnfDate").Value;
                DateTime InDate = rec.Fields.Item("InDate").Value;
                string Location = rec.Fields.Item("Location").Value;
                string Notes = rec.Fields.Item("Notes").Value;
                int U_ExpiryTime = rec.Fields.Item("U_ExpiryTime").Value;
                DateTime U_ConsDate = rec.Fields.Item("U_ConsDate").Value;
                DateTime U_InDate = rec.Fields.Item("U_InDate").Value;
                DateTime U_LstInDate = rec.Fields.Item("U_LstInDate").Value;
                DateTime U_NxtInDate = rec.Fields.Item("U_NxtInDate").Value;
                int U_MnfDocEntry = rec.Fields.Item("U_MnfDocEntry").Value;
                DateTime U_WCoDate = rec.Fields.Item("U_WCoDate").Value;
                string U_Revision = rec.Fields.Item("U_Revision").Value;
                DateTime U_WExDate = rec.Fields.Item("U_WExDate").Value;
                string U_QCStatus = rec.Fields.Item("U_QCStatus").Value;
                string U_Remarks = rec.Fields.Item("U_Remarks").Value;
                DateTime U_BestBefDate = rec.Fields.Item("U_BestBefDate").Value;
                string U_Origin = rec.Fields.Item("U_Origin").Value;

                // Each date whose year is 1899 is replaced with DateTime.MinValue. Any other year
                // is kept as read.
                ExpDate = ExpDate.Year == 1899 ? DateTime.MinValue : ExpDate;
                MnfDate = MnfDate.Year == 1899 ? DateTime.MinValue : MnfDate;
                InDate = InDate.Year == 1899 ? DateTime.MinValue : InDate;
                U_ConsDate = U_ConsDate.Year == 1899 ? DateTime.MinValue : U_ConsDate;
                U_InDate = U_InDate.Year == 1899 ? DateTime.MinValue : U_InDate;
                U_LstInDate = U_LstInDate.Year == 1899 ? DateTime.MinValue : U_LstInDate;
                U_NxtInDate = U_NxtInDate.Year == 1899 ? DateTime.MinValue : U_NxtInDate;
                U_WCoDate = U_WCoDate.Year == 1899 ? DateTime.MinValue : U_WCoDate;
                U_WExDate = U_WExDate.Year == 1899 ? DateTime.MinValue : U_WExDate;
                U_BestBefDate = U_BestBefDate.Year == 1899 ? DateTime.MinValue : U_BestBefDate;
                BatchStatus? status = GetBatchStatusFromPRod(rec);

                AdditionalBatchDetails BatchDetail = (AdditionalBatchDetails)UdoFactoryClass.CreateDocument(Token, ObjectTypes.AdditionalBatchDetails);
                BatchDetail.U_ItemCode = ItemCode;
                BatchDetail.U_SysNumber = SysNumber;
                BatchDetail.U_DistNumber = DistNumber;
                BatchDetail.U_ConsDate = U_ConsDate;
                BatchDetail.U_ExpiryDate = ExpDate;
                // U_ExpiryTime is split as hours and minutes: integer division by 100 gives the
                // hours, the remainder mod 60 the minutes. For 1430 this adds 14 h 30 min to
                // ExpDate. For 1275 it adds 12 h, and 75 % 60 gives 15 min.
                BatchDetail.U_ExpiryTime = ExpDate.AddHours(Math.Floor((double)(U_ExpiryTime / 100))).AddMinutes((double)(U_ExpiryTime % 100 % 60));
                BatchDetail.U_BaseEntry = DocEntry;
                BatchDetail.U_BaseType = DocType.ToString();
                BatchDetail.U_QCStatus = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatusConverter.Convert(U_QCStatus);

                BatchStatus _status = BatchStatusConverter.Convert(Status);
                bool valueChanged = false;

                // Example: batch status converts to one value and the lookup returns another, so
                // the lookup wins and valueChanged is set. If the lookup returns the same value or
                // null, nothing changes and no write-back happens.
                if (status != null && _status != status)
                {
                    valueChanged = true;
                    _status = status.Value;
                }

                BatchDetail.U_Status = _status;

                BatchDetail.U_Revision = U_Revision;
                BatchDetail.U_RevisionDesc = RevisionDesc;
                BatchDetail.U_MnfDocEntry = U_MnfDocEntry;
                BatchDetail.U_WCoDate = U_WCoDate;
                BatchDetail.U_WExDate = U_WExDate;
                BatchDetail.U_NxtInDate = U_NxtInDate;
                BatchDetail.U_LstInDate = U_LstInDate;
                BatchDetail.U_InDate = U_InDate;
                BatchDetail.U_AdmDate = InDate;
                BatchDetail.U_MnfSerial = MnfSerial;
                BatchDetail.U_SupNumber = SupNumber;
                BatchDetail.U_VndDate = MnfDate;
                BatchDetail.U_LotNumber = LotNumber;
                BatchDetail.U_Notes = Notes;
                BatchDetail.U_Remarks = U_Remarks;
                BatchDetail.U_BestBefDate = U_BestBefDate;
                BatchDetail.U_Origin = U_Origin;
               
                #region Properties

                // The item's detail record, loaded by code, supplies the property lines copied
                // below.
                IItemDetails item = (IItemDetails) UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemDetails);
                item.GetByItemCode(ItemCode);
                // Item property rows with no property code, no range and no word code are skipped
                // (the expression always holds a condition, so it cannot mark a row empty).
                foreach (var itemProperty in item.Properties.Where(x => !(string.IsNullOrEmpty(x.U_PrpCode)&&x.U_RangeValueFrom == 0&&x.U_RangeValueTo == 0&&string.IsNullOrEmpty(x.U_WordCode) )))
                {
                    BatchDetail.Properties.U_PrpCode = itemProperty.U_PrpCode;
                    BatchDetail.Properties.U_Expression = itemProperty.U_Expression;
                    BatchDetail.Properties.U_RangeValueFrom = itemProperty.U_RangeValueFrom;
                    BatchDetail.Properties.U_RangeValueTo = itemProperty.U_RangeValueTo;
                    BatchDetail.Properties.U_WordCode = itemProperty.U_WordCode;
					
					// Only UDFs that exist on both the batch property line and the item property
					// line are copied. Others keep their defaults.
					foreach (var uName in BatchDetail.Properties.UDFItems.getUDFNames().Where(u => itemProperty.UDFItems.getUDFNames().Contains(u))) BatchDetail.Properties.UDFItems.Item(uName).Value = itemProperty.UDFItems.Item(uName).Value;
                    BatchDetail.Properties.Add();
                }

                #endregion
                BatchDetail.FromDI = true;
                // Each document UDF is taken from the row column with the same name. A missing
                // column or a failed assignment only logs an error for that UDF, and the document
                // is still added.
                foreach(string uName in BatchDetail.UDFItems.getUDFNames())
                {
                    try
                    {
                        object value = rec.Fields.Item(uName).Value;
                        BatchDetail.UDFItems.Item(uName).Value = value;
                        
                    }
                    catch (Exception e)
                    {
                        rslt.Add(new Error($"Batch Detail Cration. UDF Items Copy Failed. {ItemCode} -> {e.Message}"));
                    }               
                }
                // A nonzero return means the add failed. The company's last error description is
                // reported, and no status is written back.
                if (BatchDetail.Add() != 0)
                {
                    rslt.Add(new Error($"Batch Detail Cration Failed {ItemCode}-{ConnectionHolder.GetCompany(Token).GetLastErrorDescription()}"));
                }
                else
                {
                    if (valueChanged)
                    {
                        ProdSynchrToSAPBAtch(Token, AbsEntry, _status);
                    }
                }
                BatchDetail.FromDI = false;
            }
            catch (Exception e)
            {
                // Any other exception lands here: from the factory, the item lookup, property
                // copying, or the write-back. It is turned into an error carrying the item code
                // and is not rethrown.
                rslt.Add(new Error($"Batch Detail Cration Failed {ItemCode}-{e.Message}"));
            }
        }

    }

}
