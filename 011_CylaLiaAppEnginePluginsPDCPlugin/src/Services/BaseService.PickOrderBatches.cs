/*
 * Reads batch stock for an item, creates a pick order for a manufacturing order's required lines,
 * and generates new batch numbers. GetBatches picks a stored query, adds the batch table's user
 * fields to it, and maps each result row to a BatchSerialModel. CreatePickOrder runs a
 * ProcessForce action that creates the document, then reloads it and copies the model's lines onto
 * it by item code. It then saves the document and commits or rolls back any transaction open on
 * the company. GenerateBatch returns one fully described batch plus any extra batch numbers
 * requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Text;
using System.Web;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Actions.CreatePickOrderForProductionIssue;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.Queries.PickAndPack;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickOrder;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    public partial class BaseService : IBaseService
    {
        /// <summary>
        /// hasBin chooses between the bin query, which takes BinLocation, and the warehouse query.
        /// The result holds one model per returned row, or is empty when no rows match.
        /// </summary>
        public List<BatchSerialModel> GetBatches(string itemCode, string revisionCode, string WhsCode, int BinLocation, bool hasBin, IProcessForceCompany company)
        {
            var query = string.Empty;
            if (hasBin)
            {
                query = PickAndPackBaseQuerties.GetQueryBatchForItemCodeByBin(company.Token, itemCode, WhsCode,
                    SAPbobsCOM.IssuePrimarilyByEnum.ipbSerialAndBatchNumbers, revisionCode, BinLocation);
            }
            else
            {
                query = PickAndPackBaseQuerties.GetQueryBatchForItemCode(company.Token, itemCode, WhsCode,
                    SAPbobsCOM.IssuePrimarilyByEnum.ipbSerialAndBatchNumbers, 0, revisionCode, false);
            }
            // User-defined fields of the OBTN system table are added as extra columns so their
            // values come back with each batch row.
            var udfs = CylaLia.Core.DI.Tools.UDFTools.GetUDFFromSystemTable(company.Token, "OBTN");
            StringBuilder udfBuilder=new StringBuilder();
            // Each field except ExpiryTime becomes a column aliased without its U_ prefix. A field
            // named Color adds ', T0."U_Color" as "Color"'. The leading comma lets the text follow
            // the query's existing column list.
            if (udfs.Count > 0)
                foreach (var udf in udfs.Where(p => p.GetName() != "ExpiryTime"))
                {
                    udfBuilder.AppendFormat(", T0.\"U_{0}\" as \"{0}\"", udf.GetName());
                }
            // The query text is used as a format string, so it must contain the {0} slot and no
            // other unescaped braces. With no user fields the slot is filled with an empty string.
            query = string.Format(query,udfBuilder.ToString());
            List<BatchSerialModel> lstBatches = new List<BatchSerialModel>();
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            // Rows are read by counting to RecordCount and advancing with MoveNext. The record set
            // is disposed when the loop ends.
            using (var recordSet = queryManager.Execute(company.Token))
            {
                for (var i = 0; i < recordSet.RecordCount; i++)
                {
                    var batchSerialModel = new BatchSerialModel()
                                           {
                                               MnfSerial = recordSet.Fields.Item("Atr1").Value,
                                               LotNumber = recordSet.Fields.Item("Atr2").Value,
                                               SysNumber = recordSet.Fields.Item("SysNum").Value,
                                               Quantity = recordSet.Fields.Item("BatchQty").Value,
                                               DistNumber = recordSet.Fields.Item("Batch").Value,
                                               ExpDate = recordSet.Fields.Item("ExpDate").Value,
                                               RevisionCode = recordSet.Fields.Item("Revision").Value,
                                               RevisonName = recordSet.Fields.Item("RevisionDesc").Value,
                                               Status =
                                                   BatchSerialModel.ConvertBatchStatusToString(
                                                       recordSet.Fields.Item("Status").Value),
                                               QCStatus =
                                                   BatchSerialModel.ConvertQualityStatusToString(
                                                       recordSet.Fields.Item("QCStatus").Value)
                                           };
                    
                    // Reading BinAbs and BinCode is wrapped so that a row whose read throws keeps
                    // the model's default bin values and is still added.
                    try
                    {
                        batchSerialModel.BinAbs = recordSet.Fields.Item("BinAbs").Value;
                        batchSerialModel.BinCode = recordSet.Fields.Item("BinCode").Value;
                    }
                    catch { }
                    lstBatches.Add(batchSerialModel);
                    recordSet.MoveNext();
                }
            }

            return lstBatches;
        }

        /// <summary>
        /// Failures at any step are caught below, which rolls back an open transaction. They are
        /// rethrown with dumps of the model and document lines.
        /// </summary>
        public PickOrder CreatePickOrder(PickOrder pickOrderModel, PickOrderSerializer serializer,
            IProcessForceCompany company)
        {
            // Declared before the try so the catch block can append both dumps to the error
            // message.
            var stringBuilderUdo=new StringBuilder("UDO: Required Items -\n");
            var stringBuilderOrg = new StringBuilder("Model: Required Items -\n"); 
            
            try
            {
                ICreatePickOrderForProductionIssue action = company.CreatePFAction(CylaLia.ProcessForce.API.Core.ActionType.CreatePickOrderForProductionIssue);
                IPickOrder pickOrder = company.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.PickOrder);
                // The document date is set to the company's current date and time, not the
                // client's.
                pickOrderModel.U_Date = ConnectionHolder.GetCompanyDateTime(company.Token);

                // The map has a single key, the U_BaseEntry of the first required item, holding
                // every item's U_BaseLineNo. Base entries of the other lines are not read. An
                // empty RequiredItems list or a null U_BaseEntry or U_BaseLineNo throws here.
                Dictionary<int, List<int>> MORBaseLine = new Dictionary<int, List<int>>();
                var lstLineNums = new List<int>();
                foreach (var item in pickOrderModel.RequiredItems)
                {
                    lstLineNums.Add(item.U_BaseLineNo.Value);
                }
                MORBaseLine.Add(pickOrderModel.RequiredItems.First().U_BaseEntry.Value, lstLineNums);

                action.AddMORDocEntry(pickOrderModel.RequiredItems.First().U_BaseEntry.Value);
                // The action's result is the new document's key. It is used both to load the
                // document and as the model's DocEntry.
                var result = action.DoAction(MORBaseLine);

                pickOrder.GetByKey(result.ToString());
                pickOrderModel.DocEntry = (int)result;

                // Matched model lines are tracked by reference, so two equal-looking lines are
                // still counted separately.
                var matchedModelLines = new List<object>();
                foreach (var udoRequiredItem in pickOrder.RequiredItems)
                {
                    // Lines are matched by item code. If several model lines share a code, each
                    // document line goes to the first model line with that code not yet matched,
                    // which receives the document's line number, account and distribution
                    // rule codes.
                    var modelRequiredPickOrder =
                        pickOrderModel.RequiredItems.Where(p => p.U_ItemCode == udoRequiredItem.U_ItemCode
                                                                && !matchedModelLines.Any(m => ReferenceEquals(m, p)))
                                      .FirstOrDefault();
                    // Document lines with no unmatched model line of the same code, or whose match
                    // has an empty item code, keep their own values.
                    if (modelRequiredPickOrder != null && !string.IsNullOrEmpty(modelRequiredPickOrder.U_ItemCode))
                    {
                        matchedModelLines.Add(modelRequiredPickOrder);
                        modelRequiredPickOrder.U_LineNum = udoRequiredItem.U_LineNum;
                        modelRequiredPickOrder.U_AccCode = udoRequiredItem.U_AccCode;
                        modelRequiredPickOrder.U_OcrCode = udoRequiredItem.U_OcrCode;
                        modelRequiredPickOrder.U_OcrCode2 = udoRequiredItem.U_OcrCode2;
                        modelRequiredPickOrder.U_OcrCode3 = udoRequiredItem.U_OcrCode3;
                        modelRequiredPickOrder.U_OcrCode4 = udoRequiredItem.U_OcrCode4;
                        modelRequiredPickOrder.U_OcrCode5 = udoRequiredItem.U_OcrCode5;
                    }
                }
                // Runs after matching so the model lines already carry the document's line numbers
                // and account codes when copied onto the document.
                serializer.Update(pickOrder, pickOrderModel);

                // Snapshot of the model's required and picked lines, used only in the error
                // message.
                foreach (var requiredItem in pickOrderModel.RequiredItems)
                {
                    stringBuilderOrg.AppendFormat("Item code: {0}, Line num: {1}, Picked Qty: {2} \n", requiredItem.U_ItemCode, requiredItem.U_LineNum, requiredItem.U_PickedQty);
                    foreach (var pickedItem in requiredItem.PickedItems)
                    {
                        stringBuilderOrg.AppendFormat("Picked - Item code: {0}, Line num: {1}, Picked Qty: {2} \n", pickedItem.U_ItemCode, pickedItem.U_LineNum, pickedItem.U_Quantity);
                    }
                }
               
                // Snapshot of the document's lines as they stand before Update, also used only in
                // the error message.
                foreach (var requiredItem in pickOrder.RequiredItems)
                {
                    stringBuilderUdo.AppendFormat("Item code: {0}, Line num: {1}, Picked Qty: {2} \n", requiredItem.U_ItemCode, requiredItem.U_LineNum, requiredItem.U_PickedQty);
                }
                stringBuilderUdo.Append("UDO: Picked Items -\n");
                foreach (var pickedItem in pickOrder.PickedItems)
                {
                    stringBuilderUdo.AppendFormat("Item code: {0}, Line num: {1}, Req Line Num: {2}, Picked Qty: {3} \n", pickedItem.U_ItemCode, pickedItem.U_LineNum, pickedItem.U_ReqItmLn, pickedItem.U_Quantity);
                }

                // A nonzero return means the save failed. The document's ErrorDescription is
                // thrown and reaches the catch below.
                var resultUpdate = pickOrder.Update();
                if (resultUpdate != 0)
                {
                    var errorDescription = pickOrder.ErrorDescription;
                    throw new Exception("Cannot Update Pick Order: " + errorDescription);
                }

                // The returned model is rebuilt from the saved document rather than returning the
                // input model.
                pickOrderModel = serializer.ToModel(pickOrder);
                // This method starts no transaction; it only commits one the caller left open.
                if (company.InTransaction)
                    company.EndTransaction(StopTransactionType.Commit);
                return pickOrderModel;

            }
            catch (Exception exc)
            {
                if (company.InTransaction)
                    company.EndTransaction(StopTransactionType.Rollback);
                // The original exception is kept as the inner exception. The message adds its text
                // and both line dumps.
                throw new Exception("Creating pick order error: \n"+exc.Message+"\n"+stringBuilderOrg + stringBuilderUdo, exc);
            }
        }

        /// <summary>
        /// Returns batch numbers with the dates, revision and statuses of the first generated
        /// batch.
        /// </summary>
        public GeneratedBatchData GenerateBatch(BatchRequiredData requiredData, IProcessForceCompany company)
        {
            if (requiredData.NrOfBatches < 1)
                throw new Exception("NrOfBatches must be greater than 0");

            // This first call supplies the full batch data; only its number is combined with the
            // extra ones.
            BatchNumberGeneratedResults generatedNr = BatchNumberGenerator.GenerateBatch(company.Token, requiredData.ItemCode, requiredData.Classification, requiredData.RevisionCode, requiredData.RevisionName, false, requiredData.MorDocNum, string.Empty);
            List<Tuple<string, string>> listTuple=new List<Tuple<string, string>>();
            // Extra numbers come from a second call asking for NrOfBatches - 1 more. For
            // NrOfBatches 3, the first number plus two tuples give three DistNumbers, with the
            // first call's number first.
            if (requiredData.NrOfBatches > 1)
            {
                listTuple = BatchNumberGenerator.GenerateBatch(company.Token, requiredData.ItemCode, requiredData.Classification,
                    requiredData.NrOfBatches-1, requiredData.MorDocNum, "");
            }
            var generatedBatchData = new GeneratedBatchData();
            generatedBatchData.DistNumbers=new List<string>();
            generatedBatchData.ConsumeDate = generatedNr.ConsumeDate;
            generatedBatchData.DistNumbers.Add(generatedNr.DistNumber);


            // Only Item1 of each tuple is used.
            foreach (var tuple in listTuple)
            {
                generatedBatchData.DistNumbers.Add(tuple.Item1);
            }
            // The expiry date is combined with the time of day of ExpiryTime. An expiry date at
            // midnight with an ExpiryTime of 14:30 gives 14:30 on that day.
            generatedBatchData.expiryDateTime = generatedNr.ExpiryDate.AddTicks(generatedNr.ExpiryTime.TimeOfDay.Ticks);
            generatedBatchData.InspectionDate = generatedNr.InspectionDate;
            generatedBatchData.LastInspectionDate = generatedNr.LastInspectionDate;
            generatedBatchData.NextInspectionDate = generatedNr.NextInspectionDate;
            generatedBatchData.Revision = generatedNr.Revision;
            generatedBatchData.RevisionDscription = generatedNr.RevisionDscription;
            generatedBatchData.SuppNumber = generatedNr.SuppNumber;
            generatedBatchData.WarningConsumeDate = generatedNr.WarningConsumeDate;
            generatedBatchData.WarningExpiryDate = generatedNr.WarningExpiryDate;
            // Statuses are returned as their enum names, as text.
            generatedBatchData.BatchStatus = generatedNr.Status.ToString();
            generatedBatchData.QCStatus = generatedNr.QCStatus.ToString();
            return generatedBatchData;
        }
    }
}
