/*
 * Builds one base document's data by running four queries against the tables that belong to its
 * document type: item lines, expenses per line, expenses for the whole document, and special text
 * or subtotal lines. GetBaseDocDataQueriesCollection looks up the table names for the type in a
 * fixed map, loads four query templates from resources and fills in their placeholders.
 * GetBaseDocData then runs those queries in turn on one QueryManager and maps each record into
 * result objects. The lines must be read before the line expenses, because each expense is
 * attached to the already loaded line with the same LineNum. The flag passed to the constructor
 * chooses which resource text is loaded.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.WMS.API.BusinessObjects.BaseDocuments;
using CylaLia.Core2.DI.Database;
using CylaLia.BaseLayer.DI;
using CylaLia.WMS.API.Resources;
using System;

namespace CylaLia.WMS.API.Queries.BaseDocuments
{
    public class BaseDocumentsQueries
    {
        /// <summary>
        /// Passed to every WMSAPIResourceManager.GetResource call to choose the variant of each
        /// query template.
        /// </summary>
        bool _isHana;
        /// <summary>
        /// Table names for each supported document type, one entry per type. Only these eight types
        /// can be looked up. ADDITIONAL_PF_COLUMNS is text pasted into the lines query as extra
        /// select columns, and it begins with a comma.
        /// </summary>
        IEnumerable<BaseDocTableNames> _baseDocTableNamesDefinitions = new List<BaseDocTableNames>() {
            new BaseDocTableNames{ BaseDocumentType=BoObjectTypes.oPurchaseOrders, BASE_TABLE="OPOR", TABLE_LINES="POR1", TABLE_LINE_EXPENSES="POR2", TABLE_EXPENSES="POR3", TABLE_SPECIAL_LINES="POR10", ADDITIONAL_PF_COLUMNS = ", \"U_Revision\", \"U_RevisionName\" "},
            new BaseDocTableNames{ BaseDocumentType=BoObjectTypes.oPurchaseInvoices, BASE_TABLE="OPCH", TABLE_LINES="PCH1", TABLE_LINE_EXPENSES="PCH2", TABLE_EXPENSES="PCH3", TABLE_SPECIAL_LINES="PCH10", ADDITIONAL_PF_COLUMNS = ", \"U_Revision\", \"U_RevisionName\" "},
            new BaseDocTableNames{ BaseDocumentType=BoObjectTypes.oOrders, BASE_TABLE="ORDR", TABLE_LINES="RDR1", TABLE_LINE_EXPENSES="RDR2", TABLE_EXPENSES="RDR3", TABLE_SPECIAL_LINES="RDR10", ADDITIONAL_PF_COLUMNS = ", \"U_Revision\", \"U_RevisionName\" "},
            new BaseDocTableNames{ BaseDocumentType=BoObjectTypes.oInvoices, BASE_TABLE="OINV", TABLE_LINES="INV1", TABLE_LINE_EXPENSES="INV2", TABLE_EXPENSES="INV3", TABLE_SPECIAL_LINES="INV10", ADDITIONAL_PF_COLUMNS = ", \"U_Revision\", \"U_RevisionName\" "},
            new BaseDocTableNames{ BaseDocumentType=BoObjectTypes.oDeliveryNotes, BASE_TABLE="ODLN", TABLE_LINES="DLN1", TABLE_LINE_EXPENSES="DLN2", TABLE_EXPENSES="DLN3", TABLE_SPECIAL_LINES="DLN10", ADDITIONAL_PF_COLUMNS = ", \"U_Revision\", \"U_RevisionName\" "},
            new BaseDocTableNames{ BaseDocumentType=BoObjectTypes.oReturnRequest, BASE_TABLE="ORRR", TABLE_LINES="RRR1", TABLE_LINE_EXPENSES="RRR2", TABLE_EXPENSES="RRR3", TABLE_SPECIAL_LINES="RRR10", ADDITIONAL_PF_COLUMNS = ", \"U_Revision\", \"U_RevisionName\" "},
            new BaseDocTableNames{ BaseDocumentType=BoObjectTypes.oPurchaseDeliveryNotes, BASE_TABLE="OPDN", TABLE_LINES="PDN1", TABLE_LINE_EXPENSES="PDN2", TABLE_EXPENSES="PDN3", TABLE_SPECIAL_LINES="PDN10", ADDITIONAL_PF_COLUMNS = ", \"U_Revision\", \"U_RevisionName\" "},
            new BaseDocTableNames{ BaseDocumentType=BoObjectTypes.oGoodsReturnRequest, BASE_TABLE="OPRR", TABLE_LINES="PRR1", TABLE_LINE_EXPENSES="PRR2", TABLE_EXPENSES="PRR3", TABLE_SPECIAL_LINES="PRR10", ADDITIONAL_PF_COLUMNS = ", \"U_Revision\", \"U_RevisionName\" "}
        };
        public BaseDocumentsQueries(bool isHana)
        {
            _isHana = isHana;
        }

        /// <summary>
        /// Runs the lines, line-expenses, document-expenses and special-lines queries in that
        /// order, all for the same docEntry. It returns a GeneralBaseDocData whose three lists are
        /// empty, not null, when a query returns no records. The token is passed unchanged to every
        /// Execute call.
        /// </summary>
        public GeneralBaseDocData GetBaseDocData(int docEntry, BoObjectTypes baseDocumentType, bool IsPFInstalled, string token)
        {
            var result = new GeneralBaseDocData();
            result.DocEntry = docEntry;

            var lines = new List<GeneralBaseDocLineData>();
            var docExpenses = new List<BaseDocumentExpenses>();
            var specialLines = new List<BaseDocumentSpecialLines>();

            var Query = new QueryManager();

            // The queries for this type are built before anything runs, so all four use the same
            // table set.
            BaseDocDataQueriesCollection baseDocDataQueriesCollection = GetBaseDocDataQueriesCollection(baseDocumentType, IsPFInstalled);


            Query.CommandText = baseDocDataQueriesCollection.BaseDocLinesQuery;
            // DocEntry is added only here. The three later queries reuse this QueryManager without
            // adding any further parameters.
            Query.AddParameter("DocEntry", docEntry);
            using (var Rec = Query.Execute(token))
            {
                var count = Rec.RecordCount;
                // Records are read by position: RecordCount sets the loop length, and MoveNext at
                // the end of each pass moves to the next record.
                for (int i = 0; i < count; i++)
                {
                    var line = new GeneralBaseDocLineData();
                    line.ItemCode = (string)Rec.Fields.Item("ItemCode").Value;
                    line.LineNum = (int)Rec.Fields.Item("LineNum").Value;
                    line.RemainingOpenInventoryQuantity = (double)Rec.Fields.Item("RemainingOpenInventoryQuantity").Value;
                    line.RemainingOpenQuantity = (double)Rec.Fields.Item("RemainingOpenQuantity").Value;
                    line.UnitsOfMeasurment = (double)Rec.Fields.Item("UnitsOfMeasurment").Value;
                    // One-letter codes map to tree types. Any other code leaves TreeType
                    // unassigned.
                    string treeType = (string)Rec.Fields.Item("TreeType").Value;
                    if (treeType == "N") line.TreeType = BoItemTreeTypes.iNotATree;
                    else if (treeType == "A") line.TreeType = BoItemTreeTypes.iAssemblyTree;
                    else if (treeType == "S") line.TreeType = BoItemTreeTypes.iSalesTree;
                    else if (treeType == "P") line.TreeType = BoItemTreeTypes.iProductionTree;
                    else if (treeType == "T") line.TreeType = BoItemTreeTypes.iTemplateTree;
                    else if (treeType == "I") line.TreeType = BoItemTreeTypes.iIngredient;

                    line.Quantity = (double)Rec.Fields.Item("Quantity").Value;
                    line.WarehouseCode = (string)Rec.Fields.Item("WarehouseCode").Value;
                    line.Currency = (string)Rec.Fields.Item("Currency").Value;
                    line.UnitPrice = (double)Rec.Fields.Item("UnitPrice").Value;
                    line.Price = (double)Rec.Fields.Item("Price").Value;
                    // These two fields can be read even when the PF columns are absent, because
                    // the query then selects empty strings under the same names.
                    line.U_Revision = (string)Rec.Fields.Item("U_Revision").Value;
                    line.U_RevisionName = (string)Rec.Fields.Item("U_RevisionName").Value;
                    // An empty list is created for every line so that the line-expenses pass can
                    // add to it without a null check.
                    var lineExpenses = new List<BaseDocumentLineExpenses>();
                    line.LineExpenses = lineExpenses;

                    lines.Add(line);
                    Rec.MoveNext();
                }
            }

            // This must run after the lines pass, because the expenses are matched against the
            // lines list built above.
            Query.CommandText = baseDocDataQueriesCollection.BaseDocLineExpensesQuery;
            using (var Rec = Query.Execute(token))
            {
                var count = Rec.RecordCount;
                for (int i = 0; i < count; i++)
                {
                    int lineNum = (int)Rec.Fields.Item("LineNum").Value;
                    var lineExpense = new BaseDocumentLineExpenses();
                    lineExpense.ExpenseCode = (int)Rec.Fields.Item("ExpenseCode").Value;
                    lineExpense.GroupCode = (int)Rec.Fields.Item("GroupCode").Value;
                    lineExpense.VatGroup = (string)Rec.Fields.Item("VatGroup").Value;
                    lineExpense.LineTotal = (double)Rec.Fields.Item("LineTotal").Value;
                    lineExpense.DistributionRule = (string)Rec.Fields.Item("DistributionRule").Value;

                    // The first loaded line with the same LineNum receives the expense. If no line
                    // matches, the expense is dropped. For example, an expense with LineNum 3 is
                    // discarded when the lines read were 0, 1 and 2.
                    var line = lines.Where(x => x.LineNum == lineNum).FirstOrDefault();
                    if (line != null)
                        line.LineExpenses.Add(lineExpense);
                    Rec.MoveNext();
                }
            }

            // Document-level expenses go into their own list and are not linked to any line.
            Query.CommandText = baseDocDataQueriesCollection.BaseDocExpensesQuery;
            using (var Rec = Query.Execute(token))
            {
                var count = Rec.RecordCount;

                for (int i = 0; i < count; i++)
                {
                    var docExpense = new BaseDocumentExpenses();
                    docExpense.ExpenseCode = (int)Rec.Fields.Item("ExpenseCode").Value;
                    docExpense.LineTotal = (double)Rec.Fields.Item("LineTotal").Value;
                    docExpense.Project = (string)Rec.Fields.Item("Project").Value;
                    docExpense.Remarks = (string)Rec.Fields.Item("Remarks").Value;
                    docExpense.TaxCode = (string)Rec.Fields.Item("TaxCode").Value;
                    docExpense.VatGroup = (string)Rec.Fields.Item("VatGroup").Value;

                    // O, C, P and D map to open, closed, paid and delivered. Any other code leaves
                    // Status unassigned.
                    string status = (string)Rec.Fields.Item("Status").Value;
                    if (status == "O") docExpense.Status = BoStatus.bost_Open;
                    else if (status == "C") docExpense.Status = BoStatus.bost_Close;
                    else if (status == "P") docExpense.Status = BoStatus.bost_Paid;
                    else if (status == "D") docExpense.Status = BoStatus.bost_Delivered;


                    docExpense.LineNum = (int)Rec.Fields.Item("LineNum").Value;

                    docExpenses.Add(docExpense);
                    Rec.MoveNext();
                }
            }


            // Special lines are kept with the line number they follow. They are not merged into
            // the item lines.
            Query.CommandText = baseDocDataQueriesCollection.BaseDocSpecialLinesQuery;
            using (var Rec = Query.Execute(token))
            {
                var count = Rec.RecordCount;

                for (int i = 0; i < count; i++)
                {
                    var specialLine = new BaseDocumentSpecialLines();
                    specialLine.AfterLineNumber = (int)Rec.Fields.Item("AfterLineNumber").Value;
                    specialLine.LineText = (string)Rec.Fields.Item("LineText").Value;

                    // T maps to a text line and S to a subtotal line. Other codes leave LineType
                    // unassigned.
                    string lineType = (string)Rec.Fields.Item("LineType").Value;
                    if (lineType == "T") specialLine.LineType = BoDocSpecialLineType.dslt_Text;
                    else if (lineType == "S") specialLine.LineType = BoDocSpecialLineType.dslt_Subtotal;

                    specialLines.Add(specialLine);
                    Rec.MoveNext();
                }
            }

            result.Lines = lines;
            result.DocExpenses = docExpenses;
            result.SpecialLines = specialLines;
            return result;
        }

        /// <summary>
        /// Builds all four query texts for one document type. Each one starts from a named resource
        /// template, and the template's placeholder words are replaced with that type's table
        /// names. For purchase orders, BASE_TABLE becomes OPOR and TABLE_LINES becomes POR1.
        /// </summary>
        private BaseDocDataQueriesCollection GetBaseDocDataQueriesCollection(BoObjectTypes baseDocumentType, bool IsPFInstalled)
        {
            BaseDocDataQueriesCollection result = new BaseDocDataQueriesCollection();

            // The entry is found by matching the document type. baseDocumentType must be one of
            // the eight types in the map.
            BaseDocTableNames tableNames = _baseDocTableNamesDefinitions.Where(x => x.BaseDocumentType == baseDocumentType).FirstOrDefault();
            if (!IsPFInstalled)
            {
                // Without PF, the revision columns are replaced by empty-string literals under the
                // same aliases, so the lines query still returns U_Revision and U_RevisionName.
                tableNames.ADDITIONAL_PF_COLUMNS = ", '' AS \"U_Revision\", '' AS \"U_RevisionName\" ";
            }

            // String.Replace is a literal replacement of every occurrence, so each placeholder
            // word in the template is swapped wherever it appears.
            string query = WMSAPIResourceManager.GetResource(_isHana, "GeneralBaseDocLinesQuery");
            query = query.Replace("BASE_TABLE", tableNames.BASE_TABLE);
            query = query.Replace("TABLE_LINES", tableNames.TABLE_LINES);
            query = query.Replace("ADDITIONAL_PF_COLUMNS", tableNames.ADDITIONAL_PF_COLUMNS);
            result.BaseDocLinesQuery = query;

            // The document-expenses template needs only the header table and the expenses table.
            query = WMSAPIResourceManager.GetResource(_isHana, "GeneralBaseDocExpensesQuery");
            query = query.Replace("BASE_TABLE", tableNames.BASE_TABLE);
            query = query.Replace("TABLE_EXPENSES", tableNames.TABLE_EXPENSES);
            result.BaseDocExpensesQuery = query;

            // Only the header table and the line-expenses table are filled in here. The template's
            // placeholder must be exactly TABLE_LINE_EXPENSES, because this is the only
            // replacement done for this query.
            query = WMSAPIResourceManager.GetResource(_isHana, "GeneralBaseDocLineExpensesQuery");
            query = query.Replace("BASE_TABLE", tableNames.BASE_TABLE);
            query = query.Replace("TABLE_LINE_EXPENSES", tableNames.TABLE_LINE_EXPENSES);
            result.BaseDocLineExpensesQuery = query;

            // The special-lines template is built in the same way, using the special-lines table.
            query = WMSAPIResourceManager.GetResource(_isHana, "GeneralBaseDocSpecialLinesQuery");
            query = query.Replace("BASE_TABLE", tableNames.BASE_TABLE);
            query = query.Replace("TABLE_SPECIAL_LINES", tableNames.TABLE_SPECIAL_LINES);
            result.BaseDocSpecialLinesQuery = query;

            return result;
        }
    }
}
