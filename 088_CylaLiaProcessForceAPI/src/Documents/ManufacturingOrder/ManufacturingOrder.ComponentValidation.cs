/*
 * Validation helpers for a manufacturing order's header and its child rows (items, coproducts,
 * scraps and phantoms). Each check either returns quietly or throws a UDOException with a
 * translated message, and several return at once when InternalUpdate is set. Most of them gather
 * codes from the child collections, often only rows where IsRowFilled is true. They pass those
 * codes to a query or an ItemUtils validator and turn the first reported problem into the
 * exception. Two helpers return data instead: item codes tagged by where they appear, and the open
 * temporary bookings with their employee ids.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.API.Queries;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.Scheduling.Task;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Translation = CylaLia.Core.Translations.Translation;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder,
        IManufacturingOrderTask
    {
        /// <summary>
        /// Maps each distinct non-empty item code to the place it is first seen, checking the
        /// header, then items, coproducts, scraps and phantoms in that order. For example, if code
        /// A is on the header and also on an item row, it maps only to "HEADER". Unlike the other
        /// checks here, rows are not filtered by IsRowFilled.
        /// </summary>
        private Dictionary<string, string> GetInactiveItemsValidationData()
        {
            Dictionary<string, string> itemCodes = new Dictionary<string, string>();
            // No duplicate check is needed here because the dictionary is still empty at this
            // point.
            if (!string.IsNullOrEmpty(this.U_ItemCode))
                itemCodes.Add(this.U_ItemCode, "HEADER");
            foreach (IManufacturingOrderItems item in this.Items)
            {
                string itemCode = item.U_ItemCode;
                // The Contains test keeps Add from throwing on a repeated key, so the earliest
                // section wins for a code that appears more than once.
                if (!string.IsNullOrEmpty(itemCode) && !itemCodes.Keys.Contains(itemCode)) itemCodes.Add(itemCode, "ITEM");
            }
            foreach (IManufacturingOrderCoproducts item in this.Coproducts)
            {
                string itemCode = item.U_ItemCode;
                if (!string.IsNullOrEmpty(itemCode) && !itemCodes.Keys.Contains(itemCode)) itemCodes.Add(itemCode, "COPRODUCT");
            }

            foreach (IManufacturingOrderScraps item in this.Scraps)
            {
                string itemCode = item.U_ItemCode;
                if (!string.IsNullOrEmpty(itemCode) && !itemCodes.Keys.Contains(itemCode)) itemCodes.Add(itemCode, "SCRAP");
            }
            foreach (IManufacturingOrderPhantoms item in this.Phantoms)
            {
                string itemCode = item.U_ItemCode;
                if (!string.IsNullOrEmpty(itemCode) && !itemCodes.Keys.Contains(itemCode)) itemCodes.Add(itemCode, "PHANTOM");
            }

            return itemCodes;
        }

        /// <summary>
        /// Builds (item code, revision) pairs for scrap rows that have an item code. The revision
        /// is not checked, so it may be empty. The pairs go to the shared BOM-revision check only
        /// when ListNotEmpty accepts the list.
        /// </summary>
        private void ValidateScraps()
        {
            List<Tuple<string, string>> items = new List<Tuple<string, string>>();

            foreach (IManufacturingOrderScraps item in Scraps)
            {
                if (!string.IsNullOrEmpty(item.U_ItemCode))
                {
                    Tuple<string, string> tuple = new Tuple<string, string>(item.U_ItemCode, item.U_Revision);
                    items.Add(tuple);
                }
            }
            if (ListNotEmpty(items))
                this.ValidateCoproductsScrapHelper(items, ItemType.Scrap);
        }

        /// <summary>
        /// Rejects backflushed rows (issue type "M") whose item is not an inventory item.
        /// </summary>
        private void ValidateNonStockItems()
        {
            if (this.InternalUpdate) return;
            var items = this.Items.Where(p => p.U_IssueType == "M" && ((ChildBeans)p).IsRowFilled()).Select(p => p.U_ItemCode)
                .ToArray();

            // Returning early avoids building an IN clause from an empty code list.
            if (!items.Any()) return;

            QueryManager qm = new QueryManager();
            qm.SetSimpleResultFields(new string[] { "ItemCode" });
            // The two where fields are bound in order to the generated IN list of codes and to
            // "N". So the query finds any backflushed item whose InvntItem flag is "N", and a
            // single hit is enough to throw.
            qm.SetSimpleWhereFields(new string[] { "ItemCode", "InvntItem" });
            qm.SimpleTableName = "OITM";
            using (CTRecordset result = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(items), "N"))
            {
                if (result.RecordCount > 0) throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NonStockItemsBackflushMsg"), this.UDOCode);
            }
        }

        /// <summary>
        /// Runs the ValidateCoproductsScraps query for the given pairs and throws only when it
        /// returns exactly one row. The message names that row's U_ItemCode and uses the coproduct
        /// or scrap wording according to itemType. Zero rows, or any other count, pass without an
        /// exception.
        /// </summary>
        private void ValidateCoproductsScrapHelper(List<Tuple<string, string>> items, ItemType itemType)
        {
            using (CTRecordset result = ProcessForce.API.Queries.Query.TechnologyQueries.ValidateCoproductsScraps(this.Token, items))
            {
                if (result.RecordCount == 1)
                {
                    dynamic itemCode = result.Fields.Item("U_ItemCode").Value;
                    string msg = string.Empty;
                    if (itemType == ItemType.Coproduct)
                        msg = string.Format((string)Translation.GetTranslatedMessage("CT_PF_CoproductHasBomDefinedWithSameRevision"), itemCode);
                    else if (itemType == ItemType.Scrap)
                        msg = string.Format((string)Translation.GetTranslatedMessage("CT_PF_ScrapHasBomDefinedWithSameRevision"), itemCode);
                    throw new UDOException(msg, this.UDOCode);
                }
            }
        }

        /// <summary>
        /// Runs only when branches are enabled. The warehouse of every filled item, coproduct and
        /// scrap row must resolve to the same branch as the header warehouse. Phantom rows are not
        /// included.
        /// </summary>
        private void ValidateBranches(bool update = false)
        {
            if (this.InternalUpdate) return;
            if (CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(this.Token))
            {
                // Union removes repeated warehouse codes, so each distinct warehouse is resolved
                // to a branch once.
                var branchesToValidate = Items.Where(p => ((ChildBeans)p).IsRowFilled()).
                    Select(p => p.U_WhsCode).
                    Union(this.Coproducts.Where(p => ((ChildBeans)p).IsRowFilled()).
                        Select(p => p.U_WhsCode)).
                    Union(this.Scraps.Where(p => ((ChildBeans)p).IsRowFilled()).
                        Select(p => p.U_WhsCode));
                var brCode = CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(Token, this.U_Warehouse);
                foreach (var branchToValidate in branchesToValidate)
                {
                    if (CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(Token, branchToValidate) != brCode)
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BranchMorUnique", branchToValidate), this.UDOCode);
                }

                // On update, if related documents exist in MOR5, the header may still move to
                // another warehouse, but only within the same branch. For example, stored
                // warehouse W1 in branch 1 changed to W2 in branch 1 passes, while W2 in branch 2
                // throws.
                if (update && ExistsRelatedDocumentsInMOR5())
                {
                    // Reads the warehouse currently saved in @CT_PF_OMOR for this DocEntry and
                    // compares it with the in-memory value.
                    var whsInPrevVersion = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_Warehouse", "DocEntry", this.DocEntry);
                    if (whsInPrevVersion != this.U_Warehouse)
                    {
                        var branchOld = CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(Token, whsInPrevVersion);
                        if (brCode != branchOld)
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BranchCannotBeChanged"), this.UDOCode);
                    }
                }
            }
        }

        /// <summary>
        /// First pass: any row with an item code but no revision throws, checked in the order
        /// items, coproducts, scraps, phantoms. Only the first offending code of the first failing
        /// section is reported. The second pass sends the filled rows plus the header to ItemUtils
        /// for item and revision validation.
        /// </summary>
        private void ValidateRevisions(bool add)
        {
            if (this.InternalUpdate) return;
            var wrongItems = this.Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Revision));
            if (wrongItems.Any())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOMORT_ItemWithoutRevision", wrongItems.First().U_ItemCode), this.UdoTableName);
            }
            var wrongCoproducts = this.Coproducts.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Revision));
            if (wrongCoproducts.Any())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOMORT_CoproductWithoutRevision", wrongCoproducts.First().U_ItemCode), this.UdoTableName);
            }
            var wrongScraps = this.Scraps.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Revision));
            if (wrongScraps.Any())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOMORT_ScrapWithoutRevision", wrongScraps.First().U_ItemCode), this.UdoTableName);
            }
            var wrongPhantoms = this.Phantoms.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Revision));
            if (wrongPhantoms.Any())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOMORT_PhantomWithoutRevision", wrongPhantoms.First().U_ItemCode), this.UdoTableName);
            }

            // trans is the message template. It is filled with item code, revision, sequence and a
            // type label, so each ItemRevisionInfo carries its own ready-made error text.
            var trans = Translation.GetTranslatedMessage("CT_PF_ItemRevisionsValidationMessage");
            var itemstrans = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_RawMaterial");
            var coproducttrans = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_Coproduct");
            var scrapstrans = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_Scrap");
            var itemstocheck = this.Items.Where(p => ((ChildBeans)p).IsRowFilled()).
                Select(p => new ItemUtils.ItemRevisionInfo(p.U_ItemCode, p.U_Revision,
                            string.Format(trans, p.U_ItemCode, p.U_Revision, p.U_Sequence, itemstrans), "ACT", null, null)).
                Union(this.Coproducts.Where(p => ((ChildBeans)p).IsRowFilled()).
                Select(p => new ItemUtils.ItemRevisionInfo(p.U_ItemCode, p.U_Revision,
                            string.Format(trans, p.U_ItemCode, p.U_Revision, p.U_Sequence, coproducttrans), "ACT", null, null))).
                Union(this.Scraps.Where(p => ((ChildBeans)p).IsRowFilled()).
                Select(p => new ItemUtils.ItemRevisionInfo(p.U_ItemCode, p.U_Revision,
                            string.Format(trans, p.U_ItemCode, p.U_Revision, p.U_Sequence, scrapstrans), "ACT", null, null))).
                Union(new ItemUtils.ItemRevisionInfo[] { new ItemUtils.ItemRevisionInfo(this.U_ItemCode, this.U_Revision, string.Format(trans, this.U_ItemCode, this.U_Revision, "0", "FinalGood"), "ACT", null, null) });
            // The add flag is passed through, so the validator can tell a new order from an
            // update.
            var result = ItemUtils.ValidateItemAndRevisionsForMOR(Token, itemstocheck.ToArray(), this.U_ItemCode, this.U_Revision, add);
            if (!result.Success)
            {
                // Only the first error is reported. If Errors is empty, the exception message is
                // null.
                throw new UDOException(result.Errors.FirstOrDefault()?.Message, this.UdoTableName);
            }
        }

        /// <summary>
        /// Collects up to five distribution codes (U_OcrCode to U_OcrCode5) from each filled item,
        /// coproduct and scrap row. Phantom rows are not included. Repeated codes are kept, and the
        /// list is passed to ItemUtils even when it is empty.
        /// </summary>
        private void ValidateDistributionRules()
        {
            if (this.InternalUpdate) return;
            List<string> ocrs = new List<string>();
            foreach (IManufacturingOrderItems item in Items.Where(p => ((ChildBeans)p).IsRowFilled()))
            {
                if (!string.IsNullOrEmpty(item.U_OcrCode))
                    ocrs.Add(item.U_OcrCode);
                if (!string.IsNullOrEmpty(item.U_OcrCode2))
                    ocrs.Add(item.U_OcrCode2);
                if (!string.IsNullOrEmpty(item.U_OcrCode3))
                    ocrs.Add(item.U_OcrCode3);
                if (!string.IsNullOrEmpty(item.U_OcrCode4))
                    ocrs.Add(item.U_OcrCode4);
                if (!string.IsNullOrEmpty(item.U_OcrCode5))
                    ocrs.Add(item.U_OcrCode5);
            }
            foreach (IManufacturingOrderCoproducts item in Coproducts.Where(p => ((ChildBeans)p).IsRowFilled()))
            {
                if (!string.IsNullOrEmpty(item.U_OcrCode))
                    ocrs.Add(item.U_OcrCode);
                if (!string.IsNullOrEmpty(item.U_OcrCode2))
                    ocrs.Add(item.U_OcrCode2);
                if (!string.IsNullOrEmpty(item.U_OcrCode3))
                    ocrs.Add(item.U_OcrCode3);
                if (!string.IsNullOrEmpty(item.U_OcrCode4))
                    ocrs.Add(item.U_OcrCode4);
                if (!string.IsNullOrEmpty(item.U_OcrCode5))
                    ocrs.Add(item.U_OcrCode5);
            }
            foreach (IManufacturingOrderScraps item in Scraps.Where(p => ((ChildBeans)p).IsRowFilled()))
            {
                if (!string.IsNullOrEmpty(item.U_OcrCode))
                    ocrs.Add(item.U_OcrCode);
                if (!string.IsNullOrEmpty(item.U_OcrCode2))
                    ocrs.Add(item.U_OcrCode2);
                if (!string.IsNullOrEmpty(item.U_OcrCode3))
                    ocrs.Add(item.U_OcrCode3);
                if (!string.IsNullOrEmpty(item.U_OcrCode4))
                    ocrs.Add(item.U_OcrCode4);
                if (!string.IsNullOrEmpty(item.U_OcrCode5))
                    ocrs.Add(item.U_OcrCode5);
            }

            var result = ItemUtils.ValidateDistributionRules(Token, ocrs);

            if (!result.Success)
            {
                throw new UDOException(result.Errors.FirstOrDefault()?.Message, this.UdoTableName);
            }
        }

        /// <summary>
        /// Same pattern as ValidateScraps, applied to the coproduct rows and using the coproduct
        /// message.
        /// </summary>
        private void ValidateCoproducts()
        {
            List<Tuple<string, string>> items = new List<Tuple<string, string>>();

            foreach (IManufacturingOrderCoproducts item in Coproducts)
            {
                if (!string.IsNullOrEmpty(item.U_ItemCode))
                {
                    Tuple<string, string> tuple = new Tuple<string, string>(item.U_ItemCode, item.U_Revision);
                    items.Add(tuple);
                }
            }
            if (ListNotEmpty(items))
                this.ValidateCoproductsScrapHelper(items, ItemType.Coproduct);
        }

        private List<string> GetOpenTempBookings(out List<int> empl)
        {
            List<string> tempBookingsIds = new List<string>();
            empl = new List<int>();
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OTRT";
            qm.SetSimpleWhereFields(new string[] { "U_BaseEntry", "U_Status" });
            qm.SetSimpleResultFields(new string[] { "Code", "U_EmplID" });
            // The two parameters bind in order to U_BaseEntry and U_Status as set in
            // SetSimpleWhereFields.
            using (CTRecordset result = qm.ExecuteSimpleParameters(Token, this.DocEntry, "O"))
            {
                for (int i = 0; i < result.RecordCount; ++i)
                {
                    // Fields are read by index, so 0 and 1 follow the order given to
                    // SetSimpleResultFields: Code, then U_EmplID.
                    tempBookingsIds.Add(result.Fields.Item(0).Value);
                    empl.Add(result.Fields.Item(1).Value);
                    // Without MoveNext, every pass of the loop would read the first row again.
                    result.MoveNext();
                }
            }
            // Both lists are deduplicated separately. Their positions therefore no longer pair a
            // booking code with its employee. For example, bookings (B1, 5), (B2, 5) give codes
            // [B1, B2] but employees [5].
            empl = empl.Distinct().ToList();
            return tempBookingsIds.Distinct().ToList();
        }
    }
}
