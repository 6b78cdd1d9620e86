/*
 * Handles what happens when a manufacturing order's bill of materials code changes, and how the
 * new bill is copied into the order. Before the change, the new code is checked: no rows may exist
 * in the @CT_PF_MOR5 table, the revision must be valid, and the bill must have lines. Only then is
 * the order's existing data cleared. Copying then fills the header and the item, coproduct, scrap
 * and phantom rows, with routing and attachments where applicable. Each copied level is tagged
 * with a Guid, and formulas are rewired per Guid before prices, yield and manufacturing times are
 * recalculated.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        /// <summary>
        /// Reads the recordset's current row. It returns false only for status ACT or ENG, so every
        /// other status value counts as invalid.
        /// </summary>
        private bool InvalidStatus(CTRecordset rs)
        {
            if (
                                       rs.Fields.Item("U_Status").Value.Equals("ACT") ||
                                       rs.Fields.Item("U_Status").Value.Equals(
                                           "ENG")
                               )
                return false;
            return true;
        }

        internal bool ExistsRelatedDocumentsInMOR5()
        {
            using (var rs = new QueryManager()
            {
                CommandText = String.Format(@"SELECT COUNT(1) ""Count"" FROM ""@CT_PF_MOR5"" WHERE ""DocEntry""={0}", DocEntry
                                            )
            }.Execute(Token))
            {
                // COUNT normally yields one row; an empty recordset is still treated as "no
                // related documents".
                if (rs.RecordCount == 0)
                    return false;
                if (rs.Fields.Item("Count").Value > 0)
                    return true;
            }
            return false;
        }
        private void ManufacturingOrder_BeforeU_BOMCodeChanged(object sender, PropertyChangingEventArgs eventargs, out bool cancel)
        {
            // This is the only assignment to cancel, so the change is never cancelled through the
            // flag; each rejection is raised as an exception instead.
            cancel = false;
            if (ExistsRelatedDocumentsInMOR5())
                throw new CantChangeBillOfMateriaCodeInThisStatusException();

            // IsRevisionValid sets r when it fails. A reason other than InvalidStatus or
            // InvalidDate raises nothing here, and control falls through to the line check.
            InvalidReason r=InvalidReason.Unknown;
            if (!IsRevisionValid(eventargs.NewValue as string, out r))
            {
                // The item code behind the new bill is looked up only so it can be formatted into
                // the error message.
                string itemCode = GetItemCodeByCode((string)eventargs.NewValue);
                if (r == InvalidReason.InvalidStatus)
                    throw new InvalidRevisionException(string.Format(Translation.GetTranslatedMessage(
                    "CT_PF_MOR_InvalidRevision_Status"
                    ), itemCode));
                if (r== InvalidReason.InvalidDate)
                    throw new InvalidRevisionException(string.Format(Translation.GetTranslatedMessage(
                    "CT_PF_MOR_InvalidRevision_Date"
                    ), itemCode));
            }

            // A bill whose code has no rows in @CT_PF_BOM1 is rejected even when its revision
            // passed.
            if (!IsBOMValid((string)eventargs.NewValue))
                throw new InvalidRevisionException(string.Format(
                  Translation.GetTranslatedMessage(
                      "CT_PF_MOR_BomContainsNoElements"
                      )
                  ));
            // Clearing comes last, so a change rejected by any check above leaves the order's rows
            // and header untouched.
            BeforeLoadBillOfMatrialData();
        }

        private bool IsBOMValid(string bomcode)
        {
            QueryManager q = new QueryManager();
            q.SimpleTableName = "@CT_PF_BOM1";
            q.SetSimpleResultFields("Code");
            q.SetSimpleWhereFields("Code");
            using (CTRecordset rs = q.ExecuteSimpleParameters(Token, bomcode))
            {
                return rs.RecordCount > 0;
            }

        }
        private bool IsItemPhantomBillOfMaterials(IBillOfMaterialItems item)
        {
            return DataProvider.IsPhantomMaterial(item.U_ItemCode, item.U_Revision);
        }

        private string GetItemCodeByCode(string code)
        {
            QueryManager q = new QueryManager();
            q.SimpleTableName = "@CT_PF_OBOM";
            q.SetSimpleResultFields("U_ItemCode");
            q.SetSimpleWhereFields("Code");
            using (CTRecordset rs = q.ExecuteSimpleParameters(Token, code))
            {
                return rs.Fields.Item("U_ItemCode").Value;
            }
        }
        /// <summary>
        /// Resets the order so the new bill can be loaded into an empty document; the routing code
        /// is cleared too.
        /// </summary>
        private void BeforeLoadBillOfMatrialData()
        {

            if (!string.IsNullOrEmpty(U_RtgCode))
                U_RtgCode = string.Empty;

            // Count is captured before deleting because each deletion shrinks the collection.
            // Removing position 0 count times empties it; for example, 3 rows give three deletions
            // at index 0.
            int count = Items.Count;
            for (int i = 0; i < count; i++)
                Items.DelRowAtPos(0);

            count = Coproducts.Count;
            for (int i = 0; i < count; i++)
                Coproducts.DelRowAtPos(0);

            count = Scraps.Count;
            for (int i = 0; i < count; i++)
                Scraps.DelRowAtPos(0);

            count = Phantoms.Count;
            for (int i = 0; i < count; i++)
                Phantoms.DelRowAtPos(0);

            count = Attachments.Count;
            for (int i = 0; i < count; i++)
                Attachments.DelRowAtPos(0);

            // Header values go back to defaults: quantity 1, price and factor 0, and dates
            // MinValue.
            U_Description = string.Empty;
            U_Quantity = 1;
            U_Warehouse = string.Empty;
            U_Price = 0;
            U_InventoryUoM = string.Empty;
            // Status returns to NotScheduled regardless of the previous status.
            U_Status = ManufacturingOrderStatus.NotScheduled;
            U_Factor = 0;
            U_OcrCode = string.Empty;
            U_OcrCode2 = string.Empty;
            U_OcrCode3 = string.Empty;
            U_OcrCode4 = string.Empty;
            U_OcrCode5 = string.Empty;
            U_Project = string.Empty;
            U_PlannedEndDate = DateTime.MinValue;
            // The chained assignment sets planned end time, start date and start time to MinValue
            // in one statement.
            U_PlannedEndTime = U_PlannedStartDate = U_PlannedStartTime = DateTime.MinValue;
            U_AbsManTime = TimeSpan.Zero;
            this.AbsoluteManufacturingTime = string.Empty;
        }
        private void CopyBillOfMaterials(string BomCode)
        {

            // Fresh lists collect the ItemData records that RewireFormulas later groups by Guid.
            _items = new List<ManufacturingOrder.ItemData>();
            _coproducts = new List<ManufacturingOrder.ItemData>();
            _scraps = new List<ManufacturingOrder.ItemData>();

            // Level starts at 0 and is incremented when child copying begins, so the top bill is
            // treated as level 1.
            int level = 0;
            IBillOfMaterial bills = this.GetBillOfMaterialsByCode(Token, BomCode);

            CopyBillOfMaterialsHeaderData(bills);
            CopyBillOfMaterialsChildsData(bills, ref level);

            // The header receipt price is skipped when loading only the properties MRP needs.
            if (!IsLoadOnlyNeededForMRPProperites)
            {
                U_Price = DataProvider.GetReceiptPriceForHeader(U_ItemCode, U_Warehouse, U_Revision, U_RtgCode);

            }
            // Rewiring must run after all levels are copied, because it groups the collected rows
            // by their level Guid.
            RewireFormulas();
            if (!IsLoadOnlyNeededForMRPProperites && RecalcRequired())
                RecalcFormulasNew();

            if (!string.IsNullOrEmpty(this.U_YieldFormula))
            {
                // Actual yield is evaluated only when a yield formula is present.
                this.U_ActualYield = CalculateExpression(U_YieldFormula);
            }

            if (_recalculateManufacturingTimes)
                CalculateManufacturingTimes(false);

            // Priority is reset to 1 after every copy.
            U_Priority = 1;
        }
        void CopyBillOfMaterialsChildsData(IBillOfMaterial billOfMaterials, ref int level, double quantity = 1.0, double Yield = 100, bool copyRouting = true, double level2Factor = 1.0)
        {
            // One Guid is generated per call and passed to every copy helper, tagging all rows of
            // this level for per-level formula rewiring.
            var itemGuid = Guid.NewGuid().ToString();
            IBillOfMaterial bom = null;
            level++;
            if (level == 1)
                bom = billOfMaterials;
            // At level 2 the factor comes from this bill. Deeper levels take this bill's factor
            // only while the inherited value is still 1.0; for example, level 3 with 2.5 passed in
            // keeps 2.5.
            if (level == 2 || (level > 2 && level2Factor == 1))
                level2Factor = billOfMaterials.U_Factor;
            // The current highest sequence is stored before copying, presumably so new rows can
            // continue numbering after the existing ones.
            previousItemsSequenceNumber = Items.Max(x => x.U_Sequence);
            CopyItems(billOfMaterials, ref level, quantity, Yield, itemGuid, level2Factor);

            previousCoproductsSequenceNumber = Coproducts.Max(x => x.U_Sequence);
            CopyCoproducts(billOfMaterials, ref level, quantity, Yield, itemGuid, level2Factor);

            previousScrapsSequenceNumber = Scraps.Max(x => x.U_Sequence);
            CopyScraps(billOfMaterials, ref level, quantity, Yield, itemGuid, level2Factor);

            previousPhantomsSequenceNumber = Phantoms.Max(x => x.U_Sequence);
            CopyPhantoms(billOfMaterials, ref level, itemGuid);

            if (copyRouting)
            {
                // Only the top-level bill copies its attachments; deeper levels set routing alone.
                if (level == 1)
                {
                    if (bom != null)
                    {
                        SetActiveRouting(bom, ref level);
                        CopyAttachments(billOfMaterials);
                    }
                }
                else if (level > 1)
                {
                    SetActiveRouting(billOfMaterials, ref level);
                }
            }
        }
        private void RewireFormulas()
        {
            // Levels are taken from the distinct Guids in _items only; coproducts and scraps are
            // matched to those Guids.
            List<string> guids = _items.Select(x => x.Guid).Distinct().ToList();
            int levelCount = guids.Count();

            for (int i = 0; i < levelCount; i++)
            {
                var items = _items.Where(x => x.Guid == guids[i]);
                var coproducts = _coproducts.Where(x => x.Guid == guids[i]);
                var scraps = _scraps.Where(x => x.Guid == guids[i]);
                RewireLevelFormulas(items, coproducts, scraps);
            }
        }
        private void RewireLevelFormulas(IEnumerable<ItemData> items, IEnumerable<ItemData> coproducts, IEnumerable<ItemData> scraps)
        {
            // Three passes, one per target collection name, each given all three lists of the same
            // level.
            RewireFormulas(items, coproducts, scraps, "Items");
            RewireFormulas(items, coproducts, scraps, "CoProducts");
            RewireFormulas(items, coproducts, scraps, "Scraps");
        }
    }
}
