/*
 * Validates a bill of material before it is saved, throwing a translated exception at the first
 * rule that fails. The checks cover several rules: routing operations that overlay a parent
 * operation, phantom items bound more than once per routing, percentage costs of coproducts and
 * scraps, non-inventory coproduct or scrap items, loops in the item structure, and duplicate
 * sequence numbers within each child table. Each method reads the document's own row collections,
 * and two of them also query the database through the session token.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial, UIBillOfMaterial, IManufacturingOrderTask
    {
        private void ValidateOperationsSequenceForOverlayedOperation()
        {
            // Maps filled operations by line number; ToDictionary throws if two filled rows share
            // a U_LineNum.
            var operationById = RoutingOperations.Where(p => p.IsRowFilled()).ToDictionary(p => p.U_LineNum);
            // Relations with a parent line above zero, keyed by the operation line they belong to;
            // when several share one base line, only the first is kept.
            var overlayedOperation = RoutingsOperationRelation.Where(p => p.U_POprLine > 0).GroupBy(p => p.U_BaseLine).ToDictionary(g => g.Key, g => g.First());

            foreach (var operation in RoutingOperations.Where(p => p.IsRowFilled()))
            {
                IBillOfMaterialRoutingOperations parentOperation = null;
                // An overlay id set on the operation itself takes precedence; the relation table
                // is consulted only when that id is zero or less.
                if (operation.U_OprOverlayId > 0)
                    operationById.TryGetValue(operation.U_OprOverlayId, out parentOperation);
                else
                {
                    IBillOfMaterialRoutingOperationRelations overlayedOperationRelationRecord;
                    if (overlayedOperation.TryGetValue(operation.U_LineNum, out overlayedOperationRelationRecord))
                        operationById.TryGetValue(overlayedOperationRelationRecord.U_POprLine, out parentOperation);
                }

                // A parent id not found among filled rows leaves parentOperation null and skips
                // the check. Otherwise an operation at sequence 10 overlaying a parent at 20
                // throws, while equal sequences pass.
                if (parentOperation != null && operation.U_OprSequence < parentOperation.U_OprSequence)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OverlayedOperationSequenceErrorBOM", operation.U_RtgCode, operation.U_OprCode, operation.U_OprSequence, parentOperation.U_OprCode, parentOperation.U_OprSequence), UDOCode);
                }
            }
        }

        private void ValidateAdvancedOperationRelationForPhantom()
        {
            // Groups relations that have a phantom item by routing code and phantom code. For
            // example, routing R1 with phantom P on two relation rows fails, while rows with an
            // empty phantom code are ignored.
            if (RoutingsOperationRelation.Where(p => !string.IsNullOrEmpty(p.U_PhantomItemCode)).GroupBy(p => new CompositeKey<string, string>(p.U_RtgCode, p.U_PhantomItemCode)).Any(p => p.Count() > 1))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_OperBoundPhantMaxForOneOper"));
            }
        }

        private void ValidateCoproductScrapByPercentageValue()
        {
            // Only filled rows costed by percent are summed. For example, 60 + 40 passes, while 60
            // + 41 throws because the limit is strictly over 100.
            var coproductPrecentage = CoProducts.Where(p => p.IsRowFilled() && p.U_CostType == CoproductScrapCostType.ByPercent).Sum(p => (decimal)p.U_CostPrcnt);
            var scrapPrecentage = Scraps.Where(p => p.IsRowFilled() && p.U_CostType == CoproductScrapCostType.ByPercent).Sum(p => (decimal)p.U_CostPrcnt);
            if (coproductPrecentage + scrapPrecentage > 100)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_SumOfCostPercentageOverHundred"), Object);
        }

        private void ValidateCoproductOrScrapNonInventoryItems()
        {
            // Empty codes are dropped; if nothing remains, no query is run.
            var itemCodes = CoProducts.Select(x => x.U_ItemCode).Union(Scraps.Select(x => x.U_ItemCode)).Distinct().Where(x => !string.IsNullOrEmpty(x)).ToList();
            if (!itemCodes.Any())
                return;

            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleWhereFields("InvntItem", "ItemCode");
            qm.SetSimpleResultFields("ItemCode");

            // Looks for any listed item whose InvntItem is "N"; the message names the item code in
            // the first returned row.
            using (var rs = qm.ExecuteSimpleParameters(Token, "N", QueryManager.GenerateSqlInStatment(itemCodes)))
                if (rs.RecordCount > 0)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CoproductOrScrapAreNonStock", rs.Fields.Item(0).Value), UDOCode);
        }
        private void BomLoopValidation()
        {
            string sql;
            // The same procedure is called with EXEC for SQL Server and with CALL otherwise. Each
            // child is passed as code##revision in a comma-separated list, with a null revision
            // becoming empty. Quotes inside child values are doubled twice because the whole list
            // is itself a quoted literal.
            if (ConnectionHolder.DbType == DatabaseType.SQL)
            {
                sql = $"EXEC CT_PF_BOM_IsFather '{(U_ItemCode ?? string.Empty).Replace("'", "''")}','{(U_Revision ?? string.Empty).Replace("'", "''")}','{string.Join(",", Items.Where(x => !string.IsNullOrEmpty(x.U_ItemCode)).Select(q => $"''{q.U_ItemCode.Replace("'", "''''")}##{(q.U_Revision ?? string.Empty).Replace("'", "''''")}''").ToList())}'";
            }
            else
            {
                sql = $"CALL \"CT_PF_BOM_IsFather\" ('{(U_ItemCode ?? string.Empty).Replace("'", "''")}', '{(U_Revision ?? string.Empty).Replace("'", "''")}', '{string.Join(",", Items.Where(x => !string.IsNullOrEmpty(x.U_ItemCode)).Select(q => $"''{q.U_ItemCode.Replace("'", "''''")}##{(q.U_Revision ?? string.Empty).Replace("'", "''''")}''").ToList())}');";
            }

            using (var rs = QueryManager.CreateSAPRecordset(Token) as SAPRecordset)
            {
                rs.DoQuery(sql);
                // Only a Found value of 1 raises the loop error; any other value lets validation
                // continue.
                if ((int)rs.Fields.Item("Found").Value == 1)
                {
                    var line = (int)rs.Fields.Item("line").Value;
                    var id = (string)rs.Fields.Item("ID").Value;
                    // ID is split at the first '#' for the item code and after the last '#' for
                    // the revision, so "A##R1" gives "A" and "R1".
                    var parentItemCode = id.Substring(0, id.IndexOf('#'));
                    var parentItemRevision = id.Substring(id.LastIndexOf('#') + 1, id.Length - id.LastIndexOf('#') - 1);

                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BillOfMaterials_LoopErrorNewMessage", parentItemCode, parentItemRevision, line), UDOCode);
                }
            }

        }
        private void ValidateSequenceNumbers()
        {
            // Filled rows in each child table must have distinct sequence numbers. The tables are
            // checked in the order items, coproducts, scraps, phantoms, so the first table with a
            // duplicate decides the message.
            if (Items.Where(p => (p as ChildBeans).IsRowFilled()).Select(x => x.U_Sequence).Select(n => n).GroupBy(c => c).Any(c => c.Count() > 1))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ItemsSequenceMustBeUniqueError"), UDOCode);
            if (CoProducts.Where(p => (p as ChildBeans).IsRowFilled()).Select(x => x.U_Sequence).Select(n => n).GroupBy(c => c).Any(c => c.Count() > 1))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_CoproductsSequenceMustBeUniqueError"), UDOCode);
            if (Scraps.Where(p => (p as ChildBeans).IsRowFilled()).Select(x => x.U_Sequence).Select(n => n).GroupBy(c => c).Any(c => c.Count() > 1))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ScrapSequenceMustBeUniqueError"), UDOCode);
            if (Phantoms.Where(p => (p as ChildBeans).IsRowFilled()).Select(x => x.U_Sequence).Select(n => n).GroupBy(c => c).Any(c => c.Count() > 1))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_PhantomsSequenceMustBeUniqueError"), UDOCode);
        }
    }
}
