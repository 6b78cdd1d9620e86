/*
 * Creates a pick receipt from a model and copies back the line data that the created document
 * assigns. It also reads user-defined field descriptions for an object type, collects attachment
 * rows from several tables for a manufacturing order, and deletes one time entry line. Every
 * method works through the passed company object, which creates the document and action objects
 * and supplies the token used for the date lookup and the queries. The pick receipt path runs in a
 * fixed order: the action, loading the document, updating the model, the serializer update, the
 * save, and conversion back to a model. The other methods stand alone and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickReceipt;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;
using CylaLia.Core.Connection;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    public partial class BaseService : IBaseService
    {
        /// <summary>
        /// Returns the saved pick receipt as a model, or an empty model when no required line
        /// qualifies. The base entry of the first required item keys both reading maps and is the
        /// manufacturing order passed to the action, so all required items are treated as belonging
        /// to that one document. An empty RequiredItems list makes First throw.
        /// </summary>
        public PickReceipt CreatePickReceipt(PickReceipt pickReceiptModel, PickReceiptSerializer serializer, IProcessForceCompany company)
        {
            // These headers start the diagnostic text built later, which only reaches the caller
            // inside the exception thrown when the save fails.
            string udoItems = "UDO: Required Items -\n";
            string modelItems = "Model: Required Items -\n";
            ICreatePickReceiptForProductionReceipt createPickReceiptAction = company.CreatePFAction(ActionType.CreatePickReceiptForProductionReceipt);
            IPickReceipt pickReceipt = company.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.PickReceipt);
            // The model's date comes from the company's date and time for this token, not from the
            // local machine clock.
            pickReceiptModel.U_Date = ConnectionHolder.GetCompanyDateTime(company.Token);

            // Both maps are keyed by document entry and hold line numbers read from the required
            // items. Both go to DoAction together with the materials flag.
            Dictionary<int, List<int>> baseLinesReadings = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> orderLinesReadings = new Dictionary<int, List<int>>();

            // This stays true unless some required item has base reference "HR", and it is passed
            // as the third argument to DoAction.
            bool readOnlyMaterials = true;

            {


                List<int> componentPickedLinesRead = new List<int>();
                // The lists are put into the maps before they are filled, so the loop below fills
                // the map entries through these same list references.
                baseLinesReadings.Add(pickReceiptModel.RequiredItems.First().U_BaseEntry.Value, componentPickedLinesRead);

                var soDocEntry = pickReceiptModel.RequiredItems.First().U_BaseEntry.Value;
                List<int> soLinesRead = new List<int>();
                orderLinesReadings.Add(soDocEntry, soLinesRead);

                foreach (var requiredItem in pickReceiptModel.RequiredItems)
                {
                    // For example, references SC, CP and CP give one order line and two component
                    // lines. Any other reference, including null, falls to the default branch and
                    // is skipped. A null U_BaseLineNo on an SC or CP line throws at Value.
                    switch (requiredItem.U_BaseRef)
                    {
                        case "SC":
                            soLinesRead.Add(requiredItem.U_BaseLineNo.Value);
                            break;
                        case "CP":
                            componentPickedLinesRead.Add(requiredItem.U_BaseLineNo.Value);
                            break;
                        case "HR":
                            readOnlyMaterials = false;
                            break;
                        default:
                            continue;

                    }
                }

                // When nothing was read and no HR line was found, no action runs and the method
                // falls through to the empty model.
                if (soLinesRead.Count() > 0 || componentPickedLinesRead.Count() > 0 || !readOnlyMaterials)
                {
                    createPickReceiptAction.AddManufacturingOrderDocEntry(pickReceiptModel.RequiredItems.First().U_BaseEntry.Value);
                    createPickReceiptAction.ReceiptType = PickOrderdReceiptType.All;

                    // DoAction returns the new document's entry, which is used to load the
                    // document and is stored on the model as an int.
                    var docEntry = createPickReceiptAction.DoAction(baseLinesReadings, orderLinesReadings, readOnlyMaterials);
                    pickReceipt.GetByKey(docEntry.ToString());
                    pickReceiptModel.DocEntry = (int)docEntry;

                    // This holds the model lines already matched, compared by reference so that
                    // two lines with equal values stay distinct.
                    var usedModelReqItems = new List<object>();
                    foreach (var udoRequiredItem in pickReceipt.RequiredItems)
                    {
                        // Matching is by item code; when an item code repeats, each UDO line
                        // takes the next model line with that code that has not yet been used.
                        var modelReqItem = pickReceiptModel.RequiredItems
                            .Where(p => p.U_ItemCode == udoRequiredItem.U_ItemCode
                                        && !usedModelReqItems.Any(u => ReferenceEquals(u, p))).FirstOrDefault();
                        // A UDO line with no match leaves the model untouched, and a matched model
                        // line with an empty item code is not written to.
                        if (modelReqItem != null &&
                            !(string.IsNullOrEmpty(modelReqItem.U_ItemCode)))
                        {
                            usedModelReqItems.Add(modelReqItem);
                            // The line number, account, price and five distribution codes come
                            // from the created document. The serializer update that follows then
                            // carries the document's own values for these fields rather than the
                            // model's.
                            modelReqItem.U_LineNum = udoRequiredItem.U_LineNum;
                            modelReqItem.U_AccCode = udoRequiredItem.U_AccCode;
                            modelReqItem.U_Price = udoRequiredItem.U_Price;
                            modelReqItem.U_OcrCode = udoRequiredItem.U_OcrCode;
                            modelReqItem.U_OcrCode2 = udoRequiredItem.U_OcrCode2;
                            modelReqItem.U_OcrCode3 = udoRequiredItem.U_OcrCode3;
                            modelReqItem.U_OcrCode4 = udoRequiredItem.U_OcrCode4;
                            modelReqItem.U_OcrCode5 = udoRequiredItem.U_OcrCode5;
                        }
                    }
                    // This copies the model, which now holds the document's line numbers, onto the
                    // loaded document before it is saved.
                    serializer.Update(pickReceipt, pickReceiptModel);
                    // The model's required lines and their picked lines are written out so that a
                    // failed save reports the model side next to the document side.
                    foreach (var reqItem in pickReceiptModel.RequiredItems)
                    {
                        modelItems += $"Item code: {reqItem.U_ItemCode}, Line num: {reqItem.U_LineNum}, Picked Qty: {reqItem.U_PickedQty} \n";
                        foreach (var pickedItem in reqItem.PickedItems)
                        {
                            modelItems += $"Picked - Item code: {pickedItem.U_ItemCode}, Line num: {pickedItem.U_LineNum}, Picked Qty: {pickedItem.U_Quantity} \n";
                        }
                    }

                    // The document side lists its required lines first, then its picked lines,
                    // each with the required line number it refers to.
                    foreach (var item in pickReceipt.RequiredItems)
                    {
                        udoItems += $"Item code: {item.U_ItemCode}, Line num: {item.U_LineNum}, Picked Qty: {item.U_PickedQty} \n";
                    }
                    udoItems += "UDO: Picked Items -\n";
                    foreach (var item in pickReceipt.PickedItems)
                    {
                        udoItems += $"Item code: {item.U_ItemCode}, Line num: {item.U_LineNum}, Req Line Num: {item.U_ReqItmLn}, Picked Qty: {item.U_Quantity} \n";
                    }

                    try
                    {
                        // Any non-zero result becomes an exception carrying the error description,
                        // or an empty message when that description is null.
                        if (pickReceipt.Update() != 0)
                            throw new Exception(pickReceipt.ErrorDescription ?? "");
                    }
                    catch (Exception ex)
                    {
                        // The wrapped exception adds both line listings and keeps the original as
                        // the inner exception, so an exception thrown inside Update is reported
                        // the same way as a non-zero result.
                        throw new Exception($"Cannot Update Pick Receipt: \n"
                            + ex.Message + "\n" + modelItems + udoItems, ex);
                    }

                    // The returned model is rebuilt from the saved document, not taken from the
                    // input model.
                    pickReceiptModel = serializer.ToModel(pickReceipt);
                    return pickReceiptModel;
                }
            }

            // Reached only when the required items include no SC, CP or HR line.
            return new PickReceipt();
        }
        /// <summary>
        /// This creates an empty object of the given type and reads the user-defined fields of
        /// tableName from it. The custom type is cast to the API type by numeric value, and if the
        /// created object is not an IUDOBean, the as cast passes null on.
        /// </summary>
        public UDFITems GetUDFs(Models.Custom.ObjectTypes type, string tableName, IProcessForceCompany company)
        {
            return getUDF(PDCTools.GetUDFs(company.CreatePFObject((CylaLia.ProcessForce.API.Core.ObjectTypes)type) as IUDOBean, tableName));
        }

        /// <summary>
        /// Produces one result per field name, keyed by that name. Each result copies the name,
        /// description and default value, leaves the fourth constructor argument null, and sets the
        /// data type from the field's value type.
        /// </summary>
        private static UDFITems getUDF(IUDFItems items)
        {
            UDFITems results = new UDFITems();
            var names = items.getUDFNames();
            foreach (var item in names)
            {
                var udf = items.Item(item);
                UDFItem resultUDF = new UDFItem(udf.Name, udf.Description, udf.DefaultValue, null);
                resultUDF.TypeOfData = udf.GetValueType();
                results.UDFItems.Add(item, resultUDF);
            }
            return results;
        }

        /// <summary>
        /// Each tuple holds the file name, full path, attachment date, source table, source key,
        /// path column name and line number. The three flags choose their sources independently,
        /// and results are appended in that order: order-level rows, then bill-of-materials rows,
        /// then item-detail rows.
        /// </summary>
        public List<Tuple<string, string, DateTime, string, string, string, int>> GetAttachments(AttachmentsReqData data, IProcessForceCompany company)
        {
            // These keep only the first value found by the queries that fill them.
            var itemCode = string.Empty;
            var ID = string.Empty;
            List<Tuple<string, string, DateTime, string, string, string, int>> results = new List<Tuple<string, string, DateTime, string, string, string, int>>();
            QueryManager queryManager = new QueryManager();
            if (data.attachmentsFromMor)
            {
                queryManager.SimpleTableName = "@CT_PF_MOR19";
                queryManager.SetSimpleWhereFields("DocEntry");
                queryManager.SetSimpleResultFields("U_AttDate", "U_AttFileName", "U_FullPath", "U_LineNum");
                // Each loop step reads the current record and then moves to the next with
                // MoveNext, so RecordCount bounds the steps.
                using (var rs = queryManager.ExecuteSimpleParameters(company.Token, data.MorDocEntry))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        results.Add(new Tuple<string, string, DateTime, string, string, string, int>(rs.Fields.Item("U_AttFileName").Value,
                                                                                                                      rs.Fields.Item("U_FullPath").Value,
                                                                                                                      rs.Fields.Item("U_AttDate").Value,
                                                                                                                      "@CT_PF_MOR19",
                                                                                                                      data.MorDocEntry.ToString(),
                                                                                                                      "U_FullPath",
                                                                                                                      rs.Fields.Item("U_LineNum").Value));
                        rs.MoveNext();
                    }
                }
            }
            // This branch goes from the order to its item code, then from that item code to its
            // BOM codes, and then reads the attachments for each code.
            if (data.attachmentsFromBOM)
            {
                List<string> BOMCodes = new List<string>();
                queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OMOR";
                queryManager.SetSimpleWhereFields("DocEntry");
                queryManager.SetSimpleResultFields("U_ItemCode");
                using (var rs = queryManager.ExecuteSimpleParameters(company.Token, data.MorDocEntry))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // Only the first record's item code is kept, and later records are passed
                        // over.
                        if (string.IsNullOrEmpty(itemCode))
                        {
                            itemCode = rs.Fields.Item("U_ItemCode").Value;
                        }
                        rs.MoveNext();
                    }
                }
                queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OBOM";
                queryManager.SetSimpleWhereFields("U_ItemCode");
                queryManager.SetSimpleResultFields("Code");
                using (var rs = queryManager.ExecuteSimpleParameters(company.Token, itemCode))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        if (string.IsNullOrEmpty(ID))
                        {
                            // Each Code returned for the item is collected, so an item with
                            // several BOM records contributes attachments from each of them.
                            BOMCodes.Add(rs.Fields.Item("Code").Value);
                        }
                        rs.MoveNext();
                    }
                }

                // One query setup is reused for every BOM code, and only the parameter changes
                // between runs.
                queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_BOM7";
                queryManager.SetSimpleWhereFields("Code");
                queryManager.SetSimpleResultFields("U_AttDate", "U_AttFileName", "U_FullPath", "U_LineNum");
                foreach (var bomCode in BOMCodes)
                {
                    using (var rs = queryManager.ExecuteSimpleParameters(company.Token, bomCode))
                    {
                        for (int i = 0; i < rs.RecordCount; i++)
                        {
                            results.Add(new Tuple<string, string, DateTime, string, string, string, int>(rs.Fields.Item("U_AttFileName").Value,
                                                                                                                              rs.Fields.Item("U_FullPath").Value,
                                                                                                                              rs.Fields.Item("U_AttDate").Value,
                                                                                                                              "@CT_PF_BOM7",
                                                                                                                              bomCode,
                                                                                                                              "U_FullPath",
                                                                                                                              rs.Fields.Item("U_LineNum").Value));
                            rs.MoveNext();
                        }
                    }
                }
            }
            if (data.attachmentsFromItemDetails)
            {
                // ID is reset and then set to the first Code whose parent item code equals the
                // order's item code.
                ID = "";
                queryManager.SimpleTableName = "@CT_PF_IDT1";
                queryManager.SetSimpleWhereFields("U_ParentItemCode");
                queryManager.SetSimpleResultFields("Code");
                using (var rs = queryManager.ExecuteSimpleParameters(company.Token, data.MorItemCode))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        if (string.IsNullOrEmpty(ID))
                        {
                            ID = rs.Fields.Item("Code").Value;
                        }
                        rs.MoveNext();
                    }
                }
                // The same manager is reconfigured for the second query, which uses the Code found
                // above as its key.
                queryManager.SimpleTableName = "@CT_PF_IDT2";
                queryManager.SetSimpleWhereFields("Code");
                queryManager.SetSimpleResultFields("U_AttDate", "U_AttFileName", "U_FullPath", "U_LineNum");
                using (var rs = queryManager.ExecuteSimpleParameters(company.Token, ID))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        results.Add(new Tuple<string, string, DateTime, string, string, string, int>(rs.Fields.Item("U_AttFileName").Value,
                                                                                                        rs.Fields.Item("U_FullPath").Value,
                                                                                                        rs.Fields.Item("U_AttDate").Value,
                                                                                                        "@CT_PF_IDT2",
                                                                                                        ID,
                                                                                                        "U_FullPath",
                                                                                                        rs.Fields.Item("U_LineNum").Value));
                        rs.MoveNext();
                    }
                }
            }
            // The list is empty when no flag is set or when no rows match.
            return results;
        }

        /// <summary>
        /// Removes the time entry line whose start and end match the given times to the minute,
        /// with seconds ignored. Returns false when the save fails; otherwise true, including when
        /// the entry cannot be loaded or no line matches.
        /// </summary>
        public bool RemoveTimeTempEntryLine(TimeTempEntryLine line, IProcessForceCompany company)
        {
            // The entry is loaded by the line's task code, and any exception during loading is
            // treated as nothing to remove.
            ITimeTempRegEntry taskTempEntry = company.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.TimeTempRegEntry);
            try
            {
                taskTempEntry.GetByKey(line.TaskCode);
            }
            catch
            {
                return true;
            }
            // For example, a line starting at 08:15:40 matches a stored start time of 08:15:00 on
            // the same date, because only the date, hour and minute are compared.
            var taskLine = taskTempEntry.Lines.FirstOrDefault(p => p.U_StartDate.Date == line.Start.Date
                                                             && p.U_EndDate.Date == line.End.Date
                                                             && p.U_StartTime.Hour == line.Start.Hour
                                                             && p.U_StartTime.Minute == line.Start.Minute
                                                             && p.U_EndTime.Hour == line.End.Hour
                                                             && p.U_EndTime.Minute == line.End.Minute);
            if (taskLine != null)
            {
                int lineToDelete = -1;
                // The position for DelRowAtPos is found by stepping the current line through the
                // collection and comparing U_LineNum, because the matched line gives a line
                // number, not a position.
                for (int i = 0; i < taskTempEntry.Lines.Count; i++)
                {
                    taskTempEntry.Lines.SetCurrentLine(i);
                    if (taskLine.U_LineNum == taskTempEntry.Lines.U_LineNum)
                    {
                        lineToDelete = i;
                        break;
                    }
                }
                if (lineToDelete > -1)
                {
                    // Only the first matching line is deleted, even if several lines share the
                    // same times.
                    taskTempEntry.Lines.DelRowAtPos(lineToDelete);
                    // A non-zero result of Update means the save failed.
                    if (taskTempEntry.Update() != 0)
                        return false;
                }
            }

            return true;
        }
    }
}
