/*
 * Applies a manufacturing order update model onto a ProcessForce UDO bean, one child collection at
 * a time, in this order: Items, Coproducts, Scraps, Phantoms, SalesOrders, RoutingOperations and
 * Attachments. SerializeForUpdate checks both arguments and then calls SerializeItems. For each
 * collection, SerializeItems snapshots the existing rows and closes filled rows whose U_LineNum
 * the model no longer lists. It then writes each model line into a matched existing row, or into
 * the last row, appending one when that row is filled. Only non-null model values are written, and
 * UDFsToUdo runs on each row after its fixed fields.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.ManufacturingOrder.ManufacturingOrder, IManufacturingOrder>
    {
        /// <summary>
        /// Null checks run before the copy, so a missing argument throws here before any row is
        /// changed.
        /// </summary>
        public override void SerializeForUpdate(Models.Models.ManufacturingOrder.ManufacturingOrder model, IManufacturingOrder udoBean)
        {
            // udoBean is checked before model, so when both arguments are null the
            // ArgumentNullException names udoBean.
            if (udoBean == null)
            {
                throw new ArgumentNullException(nameof(udoBean));
            }

            // Every collection pass in SerializeItems reads model directly. Without this check, a
            // null model would surface there as a NullReferenceException instead of an
            // ArgumentNullException naming the parameter.
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // The copy runs on the caller's thread, so this method returns only after every row is
            // closed, added or filled. An exception thrown by SerializeItems, such as
            // NotFoundException, reaches the caller of SerializeForUpdate.
            SerializeItems(model, udoBean);
        }

        /// <summary>
        /// Public and without null checks of its own, so any other caller must pass a non-null
        /// model and udo, and every model collection (Items through Attachments) must be non-null,
        /// because Any and ForEach are called on each one without a guard. Each collection is
        /// handled completely, with its close pass and then its write pass, before the next begins.
        /// Nothing is rolled back: if a lookup throws in Scraps, the Items and Coproducts rows are
        /// already written and the absent filled Scraps rows are already closed.
        /// </summary>
        public void SerializeItems(Models.Models.ManufacturingOrder.ManufacturingOrder model, IManufacturingOrder udo)
        {
            // ToList fixes the set of existing rows before any Add below runs. The close pass and
            // the line-number lookup therefore see only rows that existed when this collection's
            // pass began. A row appended during this call is never closed by this pass and can
            // never be found by a nonzero U_LineNum.
            var itemsMasterBean = (udo.Items as CylaLia.ProcessForce.API.Core.IMasterBean).MasterBeanUDOChilds.ToList();

            itemsMasterBean.ForEach(childBean =>
            {
                // A component row is closed when it is filled and the model has no line with its
                // U_LineNum. Every filled row whose number is absent from model.Items is
                // closed, so the model must list all components to keep, not only the changed
                // ones.
                if (!model.Items.Any(items => (childBean as IManufacturingOrderItems).U_LineNum == items.U_LineNum) && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    // Close acts on the row bean, while the snapshot list still holds the entry. A
                    // closed row could still be returned by the lookup below, but only for a
                    // number the model lists, and such a row is never closed by this pass.
                    childBean.Close();
                }
            });

            // Model lines are applied in list order. Two model lines with the same nonzero
            // U_LineNum land on the same row, and for each field both of them set, the later
            // line's value is the one left on the row.
            model.Items.ForEach(items =>
            {
                IManufacturingOrderItems udoItems = null;

                // U_LineNum 0 marks a line to be added. Any other value must name a row already in
                // the snapshot; it is never treated as a request to insert.
                if (items.U_LineNum == 0)
                {
                    // The collection bean works as a cursor. SetCurrentLine chooses the row that
                    // its own properties read and write, and index Count - 1 is the last row.
                    // Example: with Count 3, row 2 is selected, and it is reused when it holds no
                    // data.
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    // A last row that already holds data must not be overwritten, so a row is
                    // appended. Example: with Count 3 and row 2 filled, Add raises Count to 4 and
                    // SetCurrentLine(3) selects the new row. If row 2 were empty, it would be
                    // written in place and Count would stay 3.
                    if ((udo.Items as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Items.Add();
                        // Selecting Count - 1 again after Add sends the writes below to the
                        // appended row, whatever row Add leaves current.
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    }
                    // udoItems is the collection bean itself, not a single row, so each assignment
                    // below goes to whichever row is current. Nothing between here and UDFsToUdo
                    // may move the current line, or the values would land on another row.
                    udoItems = udo.Items;
                }
                else
                {
                    // FirstOrDefault reads each snapshot row's U_LineNum at the time of the search
                    // and returns the first row that matches, so when two existing rows share a
                    // number, only the earlier one is ever updated.
                    udoItems = (itemsMasterBean.FirstOrDefault(childBean => (childBean as IManufacturingOrderItems).U_LineNum == items.U_LineNum)) as IManufacturingOrderItems;
                    // A nonzero number with no matching row stops the whole method.
                    // NotFoundException carries the field name U_LineNum and the requested number
                    // as text, and rows already closed or written earlier in this call stay as
                    // they are.
                    if (udoItems == null)
                    {
                        throw new NotFoundException(nameof(IManufacturingOrderItems.U_LineNum), $"{items.U_LineNum}");
                    }
                }

                #region MultiplyBy
                // Each field is written only when the model value is non-null. A field left null
                // in the model keeps the row's stored value, and no stored value can be cleared by
                // sending null. Nullable value types are unwrapped with .Value, which the null
                // check guarantees has a value.
                if (items.U_Sequence != null)
                {
                    udoItems.U_Sequence = items.U_Sequence.Value;
                }

                if (items.U_ItemCode != null)
                {
                    udoItems.U_ItemCode = items.U_ItemCode;
                }

                if (items.U_Description != null)
                {
                    udoItems.U_Description = items.U_Description;
                }

                if (items.U_Revision != null)
                {
                    udoItems.U_Revision = items.U_Revision;
                }

                if (items.U_Factor != null)
                {
                    udoItems.U_Factor = items.U_Factor.Value;
                }

                if (items.U_FactorDescription != null)
                {
                    udoItems.U_FactorDescription = items.U_FactorDescription;
                }

                if (items.U_Quantity != null)
                {
                    udoItems.U_Quantity = items.U_Quantity.Value;
                }

                if (items.U_Formula != null)
                {
                    udoItems.U_Formula = items.U_Formula;
                }

                if (items.U_InventoryUoM != null)
                {
                    udoItems.U_InventoryUoM = items.U_InventoryUoM;
                }

                if (items.U_Type != null)
                {
                    udoItems.U_Type = items.U_Type;
                }

                if (items.U_ScrapPercentage != null)
                {
                    udoItems.U_ScrapPercentage = items.U_ScrapPercentage.Value;
                }

                if (items.U_IssueType != null)
                {
                    udoItems.U_IssueType = items.U_IssueType;
                }

                if (items.U_Remarks != null)
                {
                    udoItems.U_Remarks = items.U_Remarks;
                }

                if (items.U_PlannedQty != null)
                {
                    udoItems.U_PlannedQty = items.U_PlannedQty.Value;
                }

                if (items.U_WhsCode != null)
                {
                    udoItems.U_WhsCode = items.U_WhsCode;
                }

                if (items.U_Editable != null)
                {
                    udoItems.U_Editable = items.U_Editable;
                }

                if (items.U_BaseLine != null)
                {
                    udoItems.U_BaseLine = items.U_BaseLine.Value;
                }

                if (items.U_OcrCode != null)
                {
                    udoItems.U_OcrCode = items.U_OcrCode;
                }

                if (items.U_OcrCode2 != null)
                {
                    udoItems.U_OcrCode2 = items.U_OcrCode2;
                }

                if (items.U_OcrCode3 != null)
                {
                    udoItems.U_OcrCode3 = items.U_OcrCode3;
                }

                if (items.U_OcrCode4 != null)
                {
                    udoItems.U_OcrCode4 = items.U_OcrCode4;
                }

                if (items.U_OcrCode5 != null)
                {
                    udoItems.U_OcrCode5 = items.U_OcrCode5;
                }

                if (items.U_Project != null)
                {
                    udoItems.U_Project = items.U_Project;
                }

                if (items.U_AcptLowerQty != null)
                {
                    udoItems.U_AcptLowerQty = items.U_AcptLowerQty.Value;
                }

                // Start and end dates are written independently, so sending only U_EndDate leaves
                // the stored U_StartDate unchanged, and the reverse.
                if (items.U_StartDate != null)
                {
                    udoItems.U_StartDate = items.U_StartDate.Value;
                }
                if (items.U_EndDate != null)
                {
                    udoItems.U_EndDate = items.U_EndDate.Value;
                }

                if (items.U_Origin != null)
                {
                    udoItems.U_Origin = items.U_Origin.Value;
                }

                if (items.U_ItemCost != null)
                {
                    udoItems.U_ItemCost = items.U_ItemCost.Value;
                }

                if (items.U_FixedCost != null)
                {
                    udoItems.U_FixedCost = items.U_FixedCost.Value;
                }

                if (items.U_VariableCost != null)
                {
                    udoItems.U_VariableCost = items.U_VariableCost.Value;
                }

                if (items.U_ItemResources != null)
                {
                    udoItems.U_ItemResources = items.U_ItemResources.Value;
                }

                if (items.U_CostTotal != null)
                {
                    udoItems.U_CostTotal = items.U_CostTotal.Value;
                }

                if (items.U_SubRecepitItem != null)
                {
                    udoItems.U_SubRecepitItem = items.U_SubRecepitItem.Value;
                }

                if (items.U_Yield != null)
                {
                    udoItems.U_Yield = items.U_Yield.Value;
                }

                if (items.U_ActCost != null)
                {
                    udoItems.U_ActCost = items.U_ActCost.Value;
                }

                if (items.U_BinCode != null)
                {
                    udoItems.U_BinCode = items.U_BinCode;
                }

                if (items.U_BaseWIPLineNum != null)
                {
                    udoItems.U_BaseWIPLineNum = items.U_BaseWIPLineNum.Value;
                }

                #endregion MultiplyBy

                // UDFsToUdo receives the same target as the fixed fields, after they are set. For
                // a new line that is the collection bean, so it works on the row selected above.
                // Every collection in this method passes true as the third argument.
                UDFsToUdo(udoItems, items, true);
            });
            // Co-products follow the same rules as components. A row is closed when it is filled
            // and absent from the model.
            var coproductsMasterBean = (udo.Coproducts as CylaLia.ProcessForce.API.Core.IMasterBean).MasterBeanUDOChilds.ToList();

            // Example: the bean has filled coproduct rows 1 and 2, and the model lists only 2, so
            // row 1 is closed and row 2 is then updated by the write pass below.
            coproductsMasterBean.ForEach(childBean =>
            {
                // The && condition keeps unfilled rows open so a new line can reuse them.
                if (!model.Coproducts.Any(coproducts => (childBean as IManufacturingOrderCoproducts).U_LineNum == coproducts.U_LineNum) && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    childBean.Close();
                }
            });

            // Coproduct lines use the same add-or-match rule as Items. Number 0 reuses the last
            // row when it is empty, or appends one; any other number must match a snapshot row.
            model.Coproducts.ForEach(coproducts =>
            {
                IManufacturingOrderCoproducts udoCoproducts = null;

                if (coproducts.U_LineNum == 0)
                {
                    // The cursor is moved on udo.Coproducts, not on udo.Items, so the current line
                    // that the Items pass left selected plays no part here.
                    udo.Coproducts.SetCurrentLine(udo.Coproducts.Count - 1);
                    if ((udo.Coproducts as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Coproducts.Add();
                        udo.Coproducts.SetCurrentLine(udo.Coproducts.Count - 1);
                    }
                    udoCoproducts = udo.Coproducts;
                }
                else
                {
                    // The lookup searches coproductsMasterBean, the snapshot taken for this
                    // collection, so a number that exists only among Items rows is not found here
                    // and throws.
                    udoCoproducts = (coproductsMasterBean.FirstOrDefault(childBean => (childBean as IManufacturingOrderCoproducts).U_LineNum == coproducts.U_LineNum)) as IManufacturingOrderCoproducts;
                    if (udoCoproducts == null)
                    {
                        throw new NotFoundException(nameof(IManufacturingOrderCoproducts.U_LineNum), $"{coproducts.U_LineNum}");
                    }
                }

                #region MultiplyBy
                // Coproducts copy the same fields as Items, in the same order, except
                // U_BaseWIPLineNum, which is not written for this collection.
                if (coproducts.U_Sequence != null)
                {
                    udoCoproducts.U_Sequence = coproducts.U_Sequence.Value;
                }

                if (coproducts.U_ItemCode != null)
                {
                    udoCoproducts.U_ItemCode = coproducts.U_ItemCode;
                }

                if (coproducts.U_Description != null)
                {
                    udoCoproducts.U_Description = coproducts.U_Description;
                }

                if (coproducts.U_Revision != null)
                {
                    udoCoproducts.U_Revision = coproducts.U_Revision;
                }

                if (coproducts.U_Factor != null)
                {
                    udoCoproducts.U_Factor = coproducts.U_Factor.Value;
                }

                if (coproducts.U_FactorDescription != null)
                {
                    udoCoproducts.U_FactorDescription = coproducts.U_FactorDescription;
                }

                if (coproducts.U_Quantity != null)
                {
                    udoCoproducts.U_Quantity = coproducts.U_Quantity.Value;
                }

                if (coproducts.U_Formula != null)
                {
                    udoCoproducts.U_Formula = coproducts.U_Formula;
                }

                if (coproducts.U_InventoryUoM != null)
                {
                    udoCoproducts.U_InventoryUoM = coproducts.U_InventoryUoM;
                }

                if (coproducts.U_Type != null)
                {
                    udoCoproducts.U_Type = coproducts.U_Type;
                }

                if (coproducts.U_ScrapPercentage != null)
                {
                    udoCoproducts.U_ScrapPercentage = coproducts.U_ScrapPercentage.Value;
                }

                if (coproducts.U_IssueType != null)
                {
                    udoCoproducts.U_IssueType = coproducts.U_IssueType;
                }

                if (coproducts.U_Remarks != null)
                {
                    udoCoproducts.U_Remarks = coproducts.U_Remarks;
                }

                if (coproducts.U_PlannedQty != null)
                {
                    udoCoproducts.U_PlannedQty = coproducts.U_PlannedQty.Value;
                }

                if (coproducts.U_WhsCode != null)
                {
                    udoCoproducts.U_WhsCode = coproducts.U_WhsCode;
                }

                if (coproducts.U_Editable != null)
                {
                    udoCoproducts.U_Editable = coproducts.U_Editable;
                }

                if (coproducts.U_BaseLine != null)
                {
                    udoCoproducts.U_BaseLine = coproducts.U_BaseLine.Value;
                }

                if (coproducts.U_OcrCode != null)
                {
                    udoCoproducts.U_OcrCode = coproducts.U_OcrCode;
                }

                if (coproducts.U_OcrCode2 != null)
                {
                    udoCoproducts.U_OcrCode2 = coproducts.U_OcrCode2;
                }

                if (coproducts.U_OcrCode3 != null)
                {
                    udoCoproducts.U_OcrCode3 = coproducts.U_OcrCode3;
                }

                if (coproducts.U_OcrCode4 != null)
                {
                    udoCoproducts.U_OcrCode4 = coproducts.U_OcrCode4;
                }

                if (coproducts.U_OcrCode5 != null)
                {
                    udoCoproducts.U_OcrCode5 = coproducts.U_OcrCode5;
                }

                if (coproducts.U_Project != null)
                {
                    udoCoproducts.U_Project = coproducts.U_Project;
                }

                if (coproducts.U_AcptLowerQty != null)
                {
                    udoCoproducts.U_AcptLowerQty = coproducts.U_AcptLowerQty.Value;
                }

                if (coproducts.U_StartDate != null)
                {
                    udoCoproducts.U_StartDate = coproducts.U_StartDate.Value;
                }
                if (coproducts.U_EndDate != null)
                {
                    udoCoproducts.U_EndDate = coproducts.U_EndDate.Value;
                }

                if (coproducts.U_Origin != null)
                {
                    udoCoproducts.U_Origin = coproducts.U_Origin.Value;
                }

                if (coproducts.U_ItemCost != null)
                {
                    udoCoproducts.U_ItemCost = coproducts.U_ItemCost.Value;
                }

                if (coproducts.U_FixedCost != null)
                {
                    udoCoproducts.U_FixedCost = coproducts.U_FixedCost.Value;
                }

                if (coproducts.U_VariableCost != null)
                {
                    udoCoproducts.U_VariableCost = coproducts.U_VariableCost.Value;
                }

                if (coproducts.U_ItemResources != null)
                {
                    udoCoproducts.U_ItemResources = coproducts.U_ItemResources.Value;
                }

                if (coproducts.U_CostTotal != null)
                {
                    udoCoproducts.U_CostTotal = coproducts.U_CostTotal.Value;
                }

                if (coproducts.U_SubRecepitItem != null)
                {
                    udoCoproducts.U_SubRecepitItem = coproducts.U_SubRecepitItem.Value;
                }

                if (coproducts.U_Yield != null)
                {
                    udoCoproducts.U_Yield = coproducts.U_Yield.Value;
                }

                if (coproducts.U_ActCost != null)
                {
                    udoCoproducts.U_ActCost = coproducts.U_ActCost.Value;
                }

                if (coproducts.U_BinCode != null)
                {
                    udoCoproducts.U_BinCode = coproducts.U_BinCode;
                }

                #endregion MultiplyBy

                // As with Items, UDFsToUdo works on the matched row or on the current row selected
                // for a new line.
                UDFsToUdo(udoCoproducts, coproducts, true);
            });
            // Scraps begin only after every coproduct line is written. If a coproduct lookup
            // threw, this snapshot is never taken and no scrap row is touched.
            var scrapsMasterBean = (udo.Scraps as CylaLia.ProcessForce.API.Core.IMasterBean).MasterBeanUDOChilds.ToList();

            // A filled scrap row survives only if some model scrap line carries its U_LineNum, so
            // a model with an empty Scraps list closes every filled scrap row.
            scrapsMasterBean.ForEach(childBean =>
            {
                if (!model.Scraps.Any(scraps => (childBean as IManufacturingOrderScraps).U_LineNum == scraps.U_LineNum) && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    childBean.Close();
                }
            });

            // Each new scrap line (number 0) repeats the last-row check on its own. A second new
            // line therefore reuses the last row only if IsRowFilled reports it empty at that
            // moment.
            model.Scraps.ForEach(scraps =>
            {
                IManufacturingOrderScraps udoScraps = null;

                if (scraps.U_LineNum == 0)
                {
                    udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
                    if ((udo.Scraps as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Scraps.Add();
                        udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
                    }
                    udoScraps = udo.Scraps;
                }
                else
                {
                    // Only the scrap snapshot is searched, so numbers are matched within this
                    // collection alone.
                    udoScraps = (scrapsMasterBean.FirstOrDefault(childBean => (childBean as IManufacturingOrderScraps).U_LineNum == scraps.U_LineNum)) as IManufacturingOrderScraps;
                    if (udoScraps == null)
                    {
                        throw new NotFoundException(nameof(IManufacturingOrderScraps.U_LineNum), $"{scraps.U_LineNum}");
                    }
                }

                #region MultiplyBy
                // Scraps write a shorter field list than Items. U_Revision, U_Remarks,
                // U_PlannedQty, U_WhsCode, U_Editable, U_BaseLine, the U_OcrCode fields, the dates
                // and the cost fields are not written in this block.
                if (scraps.U_Sequence != null)
                {
                    udoScraps.U_Sequence = scraps.U_Sequence.Value;
                }

                if (scraps.U_ItemCode != null)
                {
                    udoScraps.U_ItemCode = scraps.U_ItemCode;
                }

                if (scraps.U_Description != null)
                {
                    udoScraps.U_Description = scraps.U_Description;
                }

                if (scraps.U_Factor != null)
                {
                    udoScraps.U_Factor = scraps.U_Factor.Value;
                }

                if (scraps.U_FactorDescription != null)
                {
                    udoScraps.U_FactorDescription = scraps.U_FactorDescription;
                }

                if (scraps.U_Quantity != null)
                {
                    udoScraps.U_Quantity = scraps.U_Quantity.Value;
                }

                if (scraps.U_Formula != null)
                {
                    udoScraps.U_Formula = scraps.U_Formula;
                }

                if (scraps.U_InventoryUoM != null)
                {
                    udoScraps.U_InventoryUoM = scraps.U_InventoryUoM;
                }

                if (scraps.U_Type != null)
                {
                    udoScraps.U_Type = scraps.U_Type;
                }

                if (scraps.U_ScrapPercentage != null)
                {
                    udoScraps.U_ScrapPercentage = scraps.U_ScrapPercentage.Value;
                }

                if (scraps.U_IssueType != null)
                {
                    udoScraps.U_IssueType = scraps.U_IssueType;
                }

                if (scraps.U_Project != null)
                {
                    udoScraps.U_Project = scraps.U_Project;
                }
                // U_BaseWIPLineNum is written last here, after U_Project, and only when the model
                // gives a value.
                if (scraps.U_BaseWIPLineNum != null)
                {
                    udoScraps.U_BaseWIPLineNum = scraps.U_BaseWIPLineNum.Value;
                }

                #endregion MultiplyBy

                UDFsToUdo(udoScraps, scraps, true);
            });
            // Phantoms begin after every scrap line is written, with their own snapshot taken
            // before any phantom row is appended.
            var phantomsMasterBean = (udo.Phantoms as CylaLia.ProcessForce.API.Core.IMasterBean).MasterBeanUDOChilds.ToList();

            // Example: the bean has filled phantom rows 4 and 7 and an empty row, and the model
            // lists 7, so row 4 is closed while row 7 and the empty row stay open.
            phantomsMasterBean.ForEach(childBean =>
            {
                if (!model.Phantoms.Any(phantoms => (childBean as IManufacturingOrderPhantoms).U_LineNum == phantoms.U_LineNum) && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    childBean.Close();
                }
            });

            // Phantom lines use the same add-or-match rule: 0 writes into the last row or a row
            // appended after it, and any other number must match a phantom snapshot row.
            model.Phantoms.ForEach(phantoms =>
            {
                IManufacturingOrderPhantoms udoPhantoms = null;

                if (phantoms.U_LineNum == 0)
                {
                    udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
                    if ((udo.Phantoms as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Phantoms.Add();
                        udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
                    }
                    udoPhantoms = udo.Phantoms;
                }
                else
                {
                    // A phantom row is found only by its U_LineNum within the phantom snapshot,
                    // and a miss throws NotFoundException as for the other collections.
                    udoPhantoms = (phantomsMasterBean.FirstOrDefault(childBean => (childBean as IManufacturingOrderPhantoms).U_LineNum == phantoms.U_LineNum)) as IManufacturingOrderPhantoms;
                    if (udoPhantoms == null)
                    {
                        throw new NotFoundException(nameof(IManufacturingOrderPhantoms.U_LineNum), $"{phantoms.U_LineNum}");
                    }
                }

                #region MultiplyBy
                // Phantoms copy the Items fields up to U_Origin, skip U_ItemCost through
                // U_BinCode, and write U_BaseWIPLineNum and U_ProdStdCost, which only this
                // collection writes.
                if (phantoms.U_Sequence != null)
                {
                    udoPhantoms.U_Sequence = phantoms.U_Sequence.Value;
                }

                if (phantoms.U_ItemCode != null)
                {
                    udoPhantoms.U_ItemCode = phantoms.U_ItemCode;
                }

                if (phantoms.U_Description != null)
                {
                    udoPhantoms.U_Description = phantoms.U_Description;
                }

                if (phantoms.U_Revision != null)
                {
                    udoPhantoms.U_Revision = phantoms.U_Revision;
                }

                if (phantoms.U_Factor != null)
                {
                    udoPhantoms.U_Factor = phantoms.U_Factor.Value;
                }

                if (phantoms.U_FactorDescription != null)
                {
                    udoPhantoms.U_FactorDescription = phantoms.U_FactorDescription;
                }

                if (phantoms.U_Quantity != null)
                {
                    udoPhantoms.U_Quantity = phantoms.U_Quantity.Value;
                }

                if (phantoms.U_Formula != null)
                {
                    udoPhantoms.U_Formula = phantoms.U_Formula;
                }

                if (phantoms.U_InventoryUoM != null)
                {
                    udoPhantoms.U_InventoryUoM = phantoms.U_InventoryUoM;
                }

                if (phantoms.U_Type != null)
                {
                    udoPhantoms.U_Type = phantoms.U_Type;
                }

                if (phantoms.U_ScrapPercentage != null)
                {
                    udoPhantoms.U_ScrapPercentage = phantoms.U_ScrapPercentage.Value;
                }

                if (phantoms.U_IssueType != null)
                {
                    udoPhantoms.U_IssueType = phantoms.U_IssueType;
                }

                if (phantoms.U_Remarks != null)
                {
                    udoPhantoms.U_Remarks = phantoms.U_Remarks;
                }

                if (phantoms.U_PlannedQty != null)
                {
                    udoPhantoms.U_PlannedQty = phantoms.U_PlannedQty.Value;
                }

                if (phantoms.U_WhsCode != null)
                {
                    udoPhantoms.U_WhsCode = phantoms.U_WhsCode;
                }

                if (phantoms.U_Editable != null)
                {
                    udoPhantoms.U_Editable = phantoms.U_Editable;
                }

                if (phantoms.U_BaseLine != null)
                {
                    udoPhantoms.U_BaseLine = phantoms.U_BaseLine.Value;
                }

                if (phantoms.U_OcrCode != null)
                {
                    udoPhantoms.U_OcrCode = phantoms.U_OcrCode;
                }

                if (phantoms.U_OcrCode2 != null)
                {
                    udoPhantoms.U_OcrCode2 = phantoms.U_OcrCode2;
                }

                if (phantoms.U_OcrCode3 != null)
                {
                    udoPhantoms.U_OcrCode3 = phantoms.U_OcrCode3;
                }

                if (phantoms.U_OcrCode4 != null)
                {
                    udoPhantoms.U_OcrCode4 = phantoms.U_OcrCode4;
                }

                if (phantoms.U_OcrCode5 != null)
                {
                    udoPhantoms.U_OcrCode5 = phantoms.U_OcrCode5;
                }

                if (phantoms.U_Project != null)
                {
                    udoPhantoms.U_Project = phantoms.U_Project;
                }

                if (phantoms.U_AcptLowerQty != null)
                {
                    udoPhantoms.U_AcptLowerQty = phantoms.U_AcptLowerQty.Value;
                }

                if (phantoms.U_StartDate != null)
                {
                    udoPhantoms.U_StartDate = phantoms.U_StartDate.Value;
                }
                if (phantoms.U_EndDate != null)
                {
                    udoPhantoms.U_EndDate = phantoms.U_EndDate.Value;
                }

                if (phantoms.U_Origin != null)
                {
                    udoPhantoms.U_Origin = phantoms.U_Origin.Value;
                }
                if (phantoms.U_BaseWIPLineNum != null)
                {
                    udoPhantoms.U_BaseWIPLineNum = phantoms.U_BaseWIPLineNum.Value;
                }

                if (phantoms.U_ProdStdCost != null)
                {
                    udoPhantoms.U_ProdStdCost = phantoms.U_ProdStdCost.Value;
                }
                #endregion MultiplyBy

                // UDFsToUdo runs once per phantom line, after U_ProdStdCost.
                UDFsToUdo(udoPhantoms, phantoms, true);
            });
            // Sales order rows are matched by the model's U_LineNum, like the other collections,
            // even though most of their model properties carry no U_ prefix.
            var salesOrdersMasterBean = (udo.SalesOrders as CylaLia.ProcessForce.API.Core.IMasterBean).MasterBeanUDOChilds.ToList();

            salesOrdersMasterBean.ForEach(childBean =>
            {
                // A filled sales order row that the model does not list by U_LineNum is closed
                // here, before any new sales order line is added.
                if (!model.SalesOrders.Any(salesOrders => (childBean as IManufacturingOrderSalesOrders).U_LineNum == salesOrders.U_LineNum) && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    childBean.Close();
                }
            });

            // New sales order lines (U_LineNum 0) are placed by the same last-row rule: an empty
            // trailing row is reused, a filled one gets a row appended after it.
            model.SalesOrders.ForEach(salesOrders =>
            {
                IManufacturingOrderSalesOrders udoSalesOrders = null;

                if (salesOrders.U_LineNum == 0)
                {
                    udo.SalesOrders.SetCurrentLine(udo.SalesOrders.Count - 1);
                    if ((udo.SalesOrders as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.SalesOrders.Add();
                        udo.SalesOrders.SetCurrentLine(udo.SalesOrders.Count - 1);
                    }
                    udoSalesOrders = udo.SalesOrders;
                }
                else
                {
                    // An unmatched nonzero number throws NotFoundException with the U_LineNum
                    // field name, leaving the collections before this one already updated.
                    udoSalesOrders = (salesOrdersMasterBean.FirstOrDefault(childBean => (childBean as IManufacturingOrderSalesOrders).U_LineNum == salesOrders.U_LineNum)) as IManufacturingOrderSalesOrders;
                    if (udoSalesOrders == null)
                    {
                        throw new NotFoundException(nameof(IManufacturingOrderSalesOrders.U_LineNum), $"{salesOrders.U_LineNum}");
                    }
                }

                #region MultiplyBy
                // Sales order model properties have no U_ prefix and are mapped by name onto the
                // U_ fields of the row. DocEntry passes through Convert.ToInt32, so its model type
                // need not be int, and the null check keeps the conversion from running on a
                // missing value.
                if (salesOrders.DocEntry != null)
                {
                    udoSalesOrders.U_DocEntry = System.Convert.ToInt32( salesOrders.DocEntry);
                }

                // LineNum is a separate model property from the U_LineNum used above to find or
                // add the row, yet it is written into the row's U_LineNum. After this write, the
                // row's number is LineNum, whatever number the model line used to reach it.
                if (salesOrders.LineNum != null)
                {
                    udoSalesOrders.U_LineNum = salesOrders.LineNum.Value;
                }

                if (salesOrders.JournalMemo != null)
                {
                    udoSalesOrders.U_JournalMemo = salesOrders.JournalMemo;
                }

                if (salesOrders.ObjectType != null)
                {
                    udoSalesOrders.U_ObjectType = salesOrders.ObjectType;
                }

                if (salesOrders.TransactionType != null)
                {
                    udoSalesOrders.U_TransactionType = salesOrders.TransactionType;
                }

                if (salesOrders.PriceList != null)
                {
                    // This is converted the same way as DocEntry; a value that cannot be converted
                    // throws to the caller.
                    udoSalesOrders.U_PriceList = System.Convert.ToInt32( salesOrders.PriceList);
                }

                if (salesOrders.Price != null)
                {
                    udoSalesOrders.U_Price = salesOrders.Price.Value;
                }

                if (salesOrders.TaxCode != null)
                {
                    udoSalesOrders.U_TaxCode = salesOrders.TaxCode;
                }

                if (salesOrders.LineTotal != null)
                {
                    udoSalesOrders.U_LineTotal = salesOrders.LineTotal.Value;
                }
                #endregion MultiplyBy
                // UDFsToUdo comes after U_LineTotal, so it sees a row whose fixed fields are
                // already set.
                UDFsToUdo(udoSalesOrders, salesOrders, true);
            });
            // Routing operations begin after every sales order line is written, and this snapshot
            // holds only rows that existed before this collection's pass.
            var routingOperationsMasterBean = (udo.RoutingOperations as CylaLia.ProcessForce.API.Core.IMasterBean).MasterBeanUDOChilds.ToList();

            routingOperationsMasterBean.ForEach(childBean =>
            {
                // Example: the bean has filled operation rows 1, 2 and 3, and the model lists only
                // 3, so rows 1 and 2 are closed and row 3 is updated below.
                if (!model.RoutingOperations.Any(routingOperations => (childBean as IManufacturingOrderRoutingOperations).U_LineNum == routingOperations.U_LineNum) && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    childBean.Close();
                }
            });

            // Routing lines use the same add-or-match rule as the other collections, and are
            // applied in the model's list order.
            model.RoutingOperations.ForEach(routingOperations =>
            {
                IManufacturingOrderRoutingOperations udoRoutingOperations = null;

                if (routingOperations.U_LineNum == 0)
                {
                    udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                    if ((udo.RoutingOperations as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperations.Add();
                        udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                    }
                    udoRoutingOperations = udo.RoutingOperations;
                }
                else
                {
                    // The lookup searches only the routing snapshot. A miss throws before any
                    // field of this line is written.
                    udoRoutingOperations = (routingOperationsMasterBean.FirstOrDefault(childBean => (childBean as IManufacturingOrderRoutingOperations).U_LineNum == routingOperations.U_LineNum)) as IManufacturingOrderRoutingOperations;
                    if (udoRoutingOperations == null)
                    {
                        throw new NotFoundException(nameof(IManufacturingOrderRoutingOperations.U_LineNum), $"{routingOperations.U_LineNum}");
                    }
                }

                #region MultiplyBy
                // Routing operations write their own field list of operation, resource and
                // warehouse codes. The only fields shared with Items are U_Sequence, U_PlannedQty,
                // the dates, U_BaseLine, the U_OcrCode fields, U_Remarks, U_Project, U_Origin,
                // U_Editable and U_BaseWIPLineNum.
                if (routingOperations.U_Sequence != null)
                {
                    udoRoutingOperations.U_Sequence = routingOperations.U_Sequence.Value;
                }

                if (routingOperations.U_OperationCode != null)
                {
                    udoRoutingOperations.U_OperationCode = routingOperations.U_OperationCode;
                }

                if (routingOperations.U_OperationDescription != null)
                {
                    udoRoutingOperations.U_OperationDescription = routingOperations.U_OperationDescription;
                }

                if (routingOperations.U_ResourceCode != null)
                {
                    udoRoutingOperations.U_ResourceCode = routingOperations.U_ResourceCode;
                }

                if (routingOperations.U_ResourceDescription != null)
                {
                    udoRoutingOperations.U_ResourceDescription = routingOperations.U_ResourceDescription;
                }

                if (routingOperations.U_MainWhsCode != null)
                {
                    udoRoutingOperations.U_MainWhsCode = routingOperations.U_MainWhsCode;
                }

                if (routingOperations.U_IssueWhsCode != null)
                {
                    udoRoutingOperations.U_IssueWhsCode = routingOperations.U_IssueWhsCode;
                }

                if (routingOperations.U_ReceiptWhsCode != null)
                {
                    udoRoutingOperations.U_ReceiptWhsCode = routingOperations.U_ReceiptWhsCode;
                }

                if (routingOperations.U_ReportFilter != null)
                {
                    udoRoutingOperations.U_ReportFilter = routingOperations.U_ReportFilter;
                }

                if (routingOperations.U_PrimaryBOM != null)
                {
                    udoRoutingOperations.U_PrimaryBOM = routingOperations.U_PrimaryBOM;
                }

                // U_Status is copied as given, and this method applies no rule to the value.
                if (routingOperations.U_Status != null)
                {
                    udoRoutingOperations.U_Status = routingOperations.U_Status;
                }

                if (routingOperations.U_PlannedQty != null)
                {
                    udoRoutingOperations.U_PlannedQty = routingOperations.U_PlannedQty.Value;
                }

                if (routingOperations.U_StartDate != null)
                {
                    udoRoutingOperations.U_StartDate = routingOperations.U_StartDate.Value;
                }
                if (routingOperations.U_EndDate != null)
                {
                    udoRoutingOperations.U_EndDate = routingOperations.U_EndDate.Value;
                }

                if (routingOperations.U_BaseLine != null)
                {
                    udoRoutingOperations.U_BaseLine = routingOperations.U_BaseLine.Value;
                }

                if (routingOperations.U_OcrCode != null)
                {
                    udoRoutingOperations.U_OcrCode = routingOperations.U_OcrCode;
                }

                if (routingOperations.U_OcrCode2 != null)
                {
                    udoRoutingOperations.U_OcrCode2 = routingOperations.U_OcrCode2;
                }

                if (routingOperations.U_OcrCode3 != null)
                {
                    udoRoutingOperations.U_OcrCode3 = routingOperations.U_OcrCode3;
                }

                if (routingOperations.U_OcrCode4 != null)
                {
                    udoRoutingOperations.U_OcrCode4 = routingOperations.U_OcrCode4;
                }

                if (routingOperations.U_OcrCode5 != null)
                {
                    udoRoutingOperations.U_OcrCode5 = routingOperations.U_OcrCode5;
                }

                if (routingOperations.U_Remarks != null)
                {
                    udoRoutingOperations.U_Remarks = routingOperations.U_Remarks;
                }

                if (routingOperations.U_Project != null)
                {
                    udoRoutingOperations.U_Project = routingOperations.U_Project;
                }

                if (routingOperations.U_Origin != null)
                {
                    udoRoutingOperations.U_Origin = routingOperations.U_Origin.Value;
                }

                if (routingOperations.U_Editable != null)
                {
                    udoRoutingOperations.U_Editable = routingOperations.U_Editable;
                }

                if (routingOperations.U_OperationStepId != null)
                {
                    // Convert.ToInt32 throws when the value cannot be converted, and that
                    // exception reaches the caller.
                    udoRoutingOperations.U_OperationStepId = System.Convert.ToInt32( routingOperations.U_OperationStepId);
                }

                if (routingOperations.U_BaseWIPLineNum != null)
                {
                    udoRoutingOperations.U_BaseWIPLineNum = routingOperations.U_BaseWIPLineNum.Value;
                }
                #endregion MultiplyBy
                // UDFsToUdo runs after U_BaseWIPLineNum, on the same matched or current row.
                UDFsToUdo(udoRoutingOperations, routingOperations, true);
            });
            // Attachments are the last collection. Their snapshot is taken after every other
            // collection has been closed and written.
            var attachmentsMasterBean = (udo.Attachments as CylaLia.ProcessForce.API.Core.IMasterBean).MasterBeanUDOChilds.ToList();

            attachmentsMasterBean.ForEach(childBean =>
            {
                // A filled attachment row is closed unless some model attachment carries its
                // U_LineNum. An empty Attachments list in the model closes every filled attachment
                // row.
                if (!model.Attachments.Any(attachments => (childBean as IManufacturingOrderAttachments).U_LineNum == attachments.U_LineNum) && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    childBean.Close();
                }
            });

            // New attachments (U_LineNum 0) reuse the last row when it is empty and otherwise
            // append one, as in the other collections.
            model.Attachments.ForEach(attachments =>
            {
                IManufacturingOrderAttachments udoAttachments = null;

                if (attachments.U_LineNum == 0)
                {
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    if ((udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }
                    udoAttachments = udo.Attachments;
                }
                else
                {
                    // The lookup searches only the attachment snapshot, and a miss throws
                    // NotFoundException with the requested number as text.
                    udoAttachments = (attachmentsMasterBean.FirstOrDefault(childBean => (childBean as IManufacturingOrderAttachments).U_LineNum == attachments.U_LineNum)) as IManufacturingOrderAttachments;
                    if (udoAttachments == null)
                    {
                        throw new NotFoundException(nameof(IManufacturingOrderAttachments.U_LineNum), $"{attachments.U_LineNum}");
                    }
                }

                #region MultiplyBy
                // Attachment model properties have no U_ prefix. Each one is written to the U_
                // field of the same name, and only when it is non-null.
                if (attachments.PathToFile != null)
                {
                    udoAttachments.U_PathToFile = attachments.PathToFile;
                }

                if (attachments.FileName != null)
                {
                    udoAttachments.U_FileName = attachments.FileName;
                }

                if (attachments.FileType != null)
                {
                    udoAttachments.U_FileType = attachments.FileType;
                }

                if (attachments.SrcPath != null)
                {
                    udoAttachments.U_SrcPath = attachments.SrcPath;
                }

                if (attachments.TrgtPath != null)
                {
                    udoAttachments.U_TrgtPath = attachments.TrgtPath;
                }

                if (attachments.FreeText != null)
                {
                    udoAttachments.U_FreeText = attachments.FreeText;
                }

                // AbsoluteEntry goes through Convert.ToInt32 in the same way as DocEntry and
                // PriceList, and the null check keeps the conversion from running on a missing
                // value.
                if (attachments.AbsoluteEntry != null)
                {
                    udoAttachments.U_AbsoluteEntry = System.Convert.ToInt32( attachments.AbsoluteEntry);
                }
                #endregion MultiplyBy
                // Once this last UDFsToUdo call returns for the final attachment line, all seven
                // collections have been closed and written, and SerializeItems ends without saving
                // the bean.
                UDFsToUdo(udoAttachments, attachments, true);
            });
        }
    }
}
