/*
 * Fills the display-only fields of a manufacturing order after the base class fills the form's
 * user data sources. It resets the loaded flags, recalculates totals, resolves the branch, and
 * then runs a set of batch lookups. These cover revision names for items, coproducts, scraps and
 * phantoms, substitute indicators for items, QC test status and names for routing operations, and
 * line positions and inventory quantities for linked sales orders. Each lookup reads its recordset
 * once into a list of tuples and then matches those rows against the order's line collections in
 * memory.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using static CylaLia.ProcessForce.API.Queries.Query;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder
    {
        public override void FillAllUserDataSource(Form frm)
        {
            // Set before the base fill, so any use of it during that call sees true.
            refreshComboboxs = true;
            base.FillAllUserDataSource(frm);
            // The three loaded flags are set to "N" on every fill, so anything that checks them
            // treats these sections as not yet loaded.
            this.RscPrpLoaded = "N";
            this.OperPrpLoaded = "N";
            this.ResLinesLoaded = "N";
            this.CalculateTotalQuantity();
            this.SetAbsoluteManufacturingTime();

            // Checked once and reused for the header and for the item, scrap and coproduct loops
            // below.
            var branchEnabled = ItemUtils.BrancheEnabled(Token);

            if (branchEnabled)
            {
                // The branch comes from the header warehouse and is later copied onto each item,
                // scrap and coproduct line, but not onto phantoms.
                this.Branch = ItemUtils.GetBranchName(Token, this.U_Warehouse);
            }

            QueryManager revisionQueryManager = new QueryManager();
            revisionQueryManager.SimpleTableName = "@CT_PF_IDT1";
            revisionQueryManager.SetSimpleResultFields("U_ParentItemCode", "U_Code", "U_Description");
            revisionQueryManager.SetSimpleWhereFields("U_ParentItemCode");
            // Union drops duplicates, so a code used in several collections appears once in the IN
            // list; for example, items A and B plus scrap B give A and B.
            var itemCodes = QueryManager.GenerateSqlInStatment(Items.Select(p => p.U_ItemCode).Union(Coproducts.Select(p => p.U_ItemCode))
                  .Union(Scraps.Select(p => p.U_ItemCode)).Union(Phantoms.Select(p => p.U_ItemCode)));

            List<Tuple<string, string, string>> revisions = new List<Tuple<string, string, string>>();
            // Each row becomes a tuple of parent item code, revision code and revision
            // description.
            using (var rs = revisionQueryManager.ExecuteSimpleParameters(Token, itemCodes))
            {
                var FieldItemCode = rs.Fields.Item(0);
                var FieldRevision = rs.Fields.Item(1);
                var FieldRevisionName = rs.Fields.Item(2);
                for (int i = 0; i < rs.RecordCount; i++)
                {

                    Tuple<string, string, string> rev = new Tuple<string, string, string>(FieldItemCode.Value, FieldRevision.Value, FieldRevisionName.Value);
                    revisions.Add(rev);
                    rs.MoveNext();
                }


            }

            List<Tuple<string, string, int>> linesWithSubstitute = new List<Tuple<string, string, int>>();
            QueryManager qrSubstituteManager = new QueryManager();
            // With a positive DocEntry the indicators are read per order line, including the line
            // number. Otherwise they come from the BOM by item and revision only.
            if (DocEntry > 0)
            {
                qrSubstituteManager.CommandText = string.Format(@"SELECT ""MOR3U_ItemCode"", ""MOR3U_Revision"", ""MOR3U_LineNum"" FROM ""CT_PF_MorSubstituteIndicator"" WHERE ""MORDocEntry"" = {0}", this.DocEntry);
                using (var rs = qrSubstituteManager.Execute(Token))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        linesWithSubstitute.Add(new Tuple<string, string, int>(rs.Fields.Item("MOR3U_ItemCode").Value, rs.Fields.Item("MOR3U_Revision").Value, rs.Fields.Item("MOR3U_LineNum").Value));
                        rs.MoveNext();
                    }

                }
            }
            else
            {
                // A null BOM code becomes an empty string, and single quotes are doubled so the
                // code stays inside the SQL literal. The line number is stored as 0 and is not
                // used in the matching below.
                qrSubstituteManager.CommandText = string.Format(@"SELECT ""U_ItemCodeIT"", ""U_RevisionIT"" FROM ""CT_PF_BomSubstituteIndicator"" WHERE ""BomCode"" = '{0}'", (this.U_BOMCode ?? string.Empty).Replace("'", "''"));

                using (var rs = qrSubstituteManager.Execute(Token))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        linesWithSubstitute.Add(new Tuple<string, string, int>(rs.Fields.Item("U_ItemCodeIT").Value, rs.Fields.Item("U_RevisionIT").Value, 0));
                        rs.MoveNext();
                    }

                }
            }
            foreach (ManufacturingOrderItems item in Items)
            {
                // This lookup compares item and revision with plain ==, so it is case-sensitive,
                // while the substitute checks below ignore case.
                var revision = revisions.FirstOrDefault(p => p.Item1 == item.U_ItemCode && p.Item2 == item.U_Revision);
                if (revision != null)
                    ((ManufacturingOrderItems)item).RevisionName = revision.Item3;

                if (DocEntry > 0)
                {
                    if (linesWithSubstitute.Any(p => p.Item1.Equals(item.U_ItemCode, StringComparison.InvariantCultureIgnoreCase)
                        && p.Item2.Equals(item.U_Revision, StringComparison.InvariantCultureIgnoreCase)
                        && p.Item3 == ((ManufacturingOrderItems)item).U_LineNum))
                    {
                        ((ManufacturingOrderItems)item).HasSubstitute = "Y";
                    }

                }
                else
                {
                    // Without line numbers, every line with a matching item and revision gets "Y".
                    // If two lines both use item X revision 01, both are flagged.
                    if (linesWithSubstitute.Any(p => p.Item1.Equals(item.U_ItemCode, StringComparison.InvariantCultureIgnoreCase)
                        && p.Item2.Equals(item.U_Revision, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        ((ManufacturingOrderItems)item).HasSubstitute = "Y";
                    }
                }
                // Each line loads its own OCR codes. The header's codes are loaded separately at
                // the end.
                item.GetOcrCodes();

                if (branchEnabled)
                {
                    item.Branch = this.Branch;
                }
            }

            foreach (ManufacturingOrderScraps item in Scraps)
            {
                var revision = revisions.FirstOrDefault(p => p.Item1 == item.U_ItemCode && p.Item2 == item.U_Revision);
                if (revision != null)
                    ((ManufacturingOrderScraps)item).RevisionName = revision.Item3;
                item.GetOcrCodes();

                if (branchEnabled)
                {
                    item.Branch = this.Branch;
                }
            }

            foreach (ManufacturingOrderCoproducts item in Coproducts)
            {
                var revision = revisions.FirstOrDefault(p => p.Item1 == item.U_ItemCode && p.Item2 == item.U_Revision);
                if (revision != null)
                    ((ManufacturingOrderCoproducts)item).RevisionName = revision.Item3;
                item.GetOcrCodes();

                if (branchEnabled)
                {
                    item.Branch = this.Branch;
                }
            }

            // Phantom lines get only the revision name, with no substitute flag, OCR codes or
            // branch.
            foreach (ManufacturingOrderPhantoms item in Phantoms)
            {
                var revision = revisions.FirstOrDefault(p => p.Item1 == item.U_ItemCode && p.Item2 == item.U_Revision);
                if (revision != null)
                    ((ManufacturingOrderPhantoms)item).RevisionName = revision.Item3;
            }

            // Each QC row is keyed by its test DocEntry. Every routing operation that points at
            // that test gets the row's status, and the DocNum stored as a string.
            using (var rs = QualityControlQueries.GetOperationStatus(Token, DocEntry))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    int qcTestKey = rs.Fields.Item("DocEntry").Value;
                    foreach (ManufacturingOrderRoutingOperations item in RoutingOperations.Where(p => p.U_QCTestDocEntry == qcTestKey))
                    {
                        item.OperationQCTestStatus = rs.Fields.Item("U_TestStatus").Value;
                        item.OperationQCTestDocNum = rs.Fields.Item("DocNum").Value.ToString();
                    }
                    rs.MoveNext();
                }
            }
            using (var rs = TechnologyQueries.GetOperationNames(Token, DocEntry))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // Despite its name, this variable holds the operation code, and each matching
                    // routing operation gets the operation name.
                    string qcTestKey = rs.Fields.Item("U_OprCode").Value;
                    foreach (ManufacturingOrderRoutingOperations item in RoutingOperations.Where(p => p.U_OprCode == qcTestKey))
                    {
                        item.OperationName = rs.Fields.Item("U_OprName").Value;
                    }
                    rs.MoveNext();
                }
            }

            // This runs after both the QC and name lookups, so each operation's user data sources
            // get the values just set.
            foreach (ManufacturingOrderRoutingOperations ro in RoutingOperations)
            {
                ro.UpdateUDS();
            }

            QueryManager revisionSalesOrdersQueryManager = new QueryManager();
            revisionSalesOrdersQueryManager.SimpleTableName = "RDR1";
            revisionSalesOrdersQueryManager.SetSimpleResultFields("LineNum", "VisOrder", "DocEntry", "InvQty");
            revisionSalesOrdersQueryManager.SetSimpleWhereFields("DocEntry");
            // The IN list holds the linked sales orders' DocEntries, so the query returns every
            // line of those orders. The loop below picks out the linked lines.
            var docEntries = QueryManager.GenerateSqlInStatment(SalesOrders.Select((p => p.U_DocEntry)));

            List<Tuple<int, int, int, double>> linesPlusQuantity = new List<Tuple<int, int, int, double>>();
            using (var rs = revisionSalesOrdersQueryManager.ExecuteSimpleParameters(Token, docEntries))
            {
                var FieldLineNum = rs.Fields.Item(0);
                var FieldVisOrder = rs.Fields.Item(1);
                var FieldDocEntry = rs.Fields.Item(2);
                var FieldInvQty = rs.Fields.Item(3);
                for (int i = 0; i < rs.RecordCount; i++)
                {

                    Tuple<int, int, int, double> quant = new Tuple<int, int, int, double>(FieldLineNum.Value, FieldVisOrder.Value, FieldDocEntry.Value, FieldInvQty.Value);
                    linesPlusQuantity.Add(quant);
                    rs.MoveNext();
                }


            }
            foreach (ManufacturingOrderSalesOrders item in SalesOrders)
            {
                // Shown as translated Yes or No text instead of the stored enum value.
                item.LinkedFromMRPUDS = item.U_IsViaMRP == YesNoType.Yes ? Translation.GetTranslatedMessage("Yes") : Translation.GetTranslatedMessage("No");
                // Rows are matched on line number (Item1) and DocEntry (Item3). Linked lines with
                // no matching row keep their previous LineNum2 and quantity.
                var quantity = linesPlusQuantity.FirstOrDefault(p => p.Item1 == item.U_LineNo && p.Item3 == item.U_DocEntry);
                if (quantity != null)
                {
                    // VisOrder counts from zero and is shown counting from one, so VisOrder 0
                    // displays as "1".
                    item.LineNum2 = (quantity.Item2 + 1).ToString();
                    item.InventoryQuantityUDS = quantity.Item4;
                }
            }
            // The header's own OCR codes are refreshed last, after every line has loaded its
            // codes.
            this.OcrCodes = this.GetOcrCodes();
        }
    }
}
