/*
 * Copies a bill-of-material model onto its ProcessForce UDO bean, one child table at a time:
 * phantoms, attachments, routings with their operations, items, co-products and scraps, and then
 * the header's user-defined fields. When a model list is null, its table is emptied. When a list
 * is present, it is merged row by row: a zero U_LineNum appends a row at the end, and any other
 * value edits the existing row with that number or throws NotFoundException. Only non-null model
 * properties are written, and UDO rows whose line number the model no longer lists are removed.
 * Removing a routing also removes the operations that share its routing code.
 */
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Each child table is handled on its own, in a fixed order. Routings and routing
        /// operations are the exception: they are linked through U_RtgCode, so the routing block
        /// deletes a routing's operations before it deletes the routing row. The header's
        /// user-defined fields are copied only after every table is done.
        /// </summary>
        protected override void DoUdoMapping(BillOfMaterial model, IBillOfMaterial udo)
        {
            // A null list and an empty list behave differently. Null clears every phantom row
            // through ClearChilds. An empty list skips the mapping loop, and the delete step below
            // then removes every row, because no model row matches any of them.
            if (model.Phantoms != null)
            {
                // Childs is the bean's list of child rows and is used both to find rows by line
                // number and to remove them. udo.Phantoms itself acts as a cursor on a single
                // current row.
                var phantomsMasterBean = ((IAdvancedUDOChildBean)udo.Phantoms).IMasterBean.Childs;
                model.Phantoms.ForEach(phantoms =>
                {
                    IBillOfMaterialPhantoms phantomsItem = null;
                    // A zero line number marks a row the model wants added rather than edited.
                    if (phantoms.U_LineNum == 0)
                    {
                        // Moving to the last row and checking whether it is filled lets an empty
                        // trailing row be reused instead of appending another one after it. Only a
                        // filled last row triggers Add, and the cursor is then moved onto the new
                        // last row.
                        udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
                        if ((udo.Phantoms as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Phantoms.Add();
                            udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
                        }
                        // The cursor itself is the row being written, so it must stay on this line
                        // until the fields and user-defined fields below are set.
                        phantomsItem = udo.Phantoms;
                    }
                    else
                    {
                        // Example: with existing rows numbered 1, 2 and 3, a model row with
                        // U_LineNum 2 edits the second row in place. A model row with U_LineNum 7
                        // matches nothing and throws.
                        phantomsItem = phantomsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialPhantoms).U_LineNum == phantoms.U_LineNum) as IBillOfMaterialPhantoms;
                        if (phantomsItem == null)
                        {
                            // The exception is raised inside ForEach, so rows already mapped
                            // earlier in this call keep their changes; nothing in this method
                            // undoes them.
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialPhantoms.U_LineNum", $"{phantoms.U_LineNum}");
                        }
                    }

                    // Each property is copied only when the model sets it, so a partial model
                    // patches a row without blanking the fields it leaves out. The flip side is
                    // that a field cannot be cleared to null through this mapping.
                    if (phantoms.U_ItemCode != null) { phantomsItem.U_ItemCode = phantoms.U_ItemCode; }
                    if (phantoms.U_Sequence != null) { phantomsItem.U_Sequence = phantoms.U_Sequence.Value; }
                    if (phantoms.U_Description != null) { phantomsItem.U_Description = phantoms.U_Description; }
                    if (phantoms.U_Remarks != null) { phantomsItem.U_Remarks = phantoms.U_Remarks; }
                    if (phantoms.U_Formula != null) { phantomsItem.U_Formula = phantoms.U_Formula; }
                    // The model's nullable numbers are unwrapped and converted to double before
                    // being written to the row.
                    if (phantoms.U_Factor != null) { phantomsItem.U_Factor = (double)phantoms.U_Factor.Value; }
                    if (phantoms.U_Quantity != null) { phantomsItem.U_Quantity = (double)phantoms.U_Quantity.Value; }
                    if (phantoms.U_FactorDescription != null) { phantomsItem.U_FactorDescription = phantoms.U_FactorDescription; }
                    if (phantoms.U_InventoryUoM != null) { phantomsItem.U_InventoryUoM = phantoms.U_InventoryUoM; }
                    // User-defined fields are copied after the standard fields. Phantom,
                    // attachment and routing rows pass true here, while the other child tables
                    // call UDFsToUdo with two arguments.
                    UDFsToUdo(phantomsItem, phantoms, true);
                });

                // Pruning runs after the mapping, so it compares the rows against the model's line
                // numbers once every edit is in place. Example: with existing rows 1, 2 and 3 and
                // model rows 1, 3 and 0, rows 1 and 3 are updated, a row is appended, and row 2,
                // which the model omits, is removed. ToList takes a snapshot so that Remove does
                // not change the sequence that is still being filtered.
                var dataToDelete = phantomsMasterBean.Where(childBean => !model.Phantoms.Any(phantoms => (childBean as IBillOfMaterialPhantoms).U_LineNum == phantoms.U_LineNum)).ToList();
                foreach (var childBean in dataToDelete)
                {
                    phantomsMasterBean.Remove(childBean);
                }
            }
            else
            {
                ((IAdvancedUDOChildBean)udo.Phantoms).IMasterBean.ClearChilds();
            }

            if (model.Attachments != null)
            {
                var attachmentsMasterBean = ((IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
                // Unlike phantoms, attachments are pruned before the mapping, and every row that
                // is not filled is dropped as well. This clears stale and empty rows before new
                // rows are appended at the end.
                var dataToDelete = attachmentsMasterBean.Where(childBean => !model.Attachments.Any(attachments => (childBean as IBillOfMaterialAttachments).U_LineNum == attachments.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).ToList();
                foreach (var childBean in dataToDelete)
                {
                    attachmentsMasterBean.Remove(childBean);
                }

                model.Attachments.ForEach(attachments =>
                {
                    IBillOfMaterialAttachments attachmentsItem = null;
                    // New attachments follow the same rule as phantoms: they are written into the
                    // last row if it is empty, and otherwise into a freshly added row.
                    if (attachments.U_LineNum == 0)
                    {
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                        if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Attachments.Add();
                            udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                        }
                        attachmentsItem = udo.Attachments;
                    }
                    else
                    {
                        // An existing attachment is looked up by U_LineNum in the child list after
                        // pruning, so a row removed above can no longer be found and throws.
                        attachmentsItem = attachmentsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialAttachments).U_LineNum == attachments.U_LineNum) as IBillOfMaterialAttachments;
                        if (attachmentsItem == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialAttachments.U_LineNum", $"{attachments.U_LineNum}");
                        }
                    }

                    if (attachments.U_FullPath != null) { attachmentsItem.U_FullPath = attachments.U_FullPath; }
                    if (attachments.U_AttPath != null) { attachmentsItem.U_AttPath = attachments.U_AttPath; }
                    if (attachments.U_AttFileName != null) { attachmentsItem.U_AttFileName = attachments.U_AttFileName; }
                    if (attachments.U_AttDate != null) { attachmentsItem.U_AttDate = attachments.U_AttDate.Value; }
                    UDFsToUdo(attachmentsItem, attachments, true);
                });
            }
            else
            {
                ((IAdvancedUDOChildBean)udo.Attachments).IMasterBean.ClearChilds();
            }

            // A null routing list clears both the operations table and the routings table, with
            // the operations cleared first.
            if (model.Routings != null)
            {
                var routingsMasterBean = ((IAdvancedUDOChildBean)udo.Routings).IMasterBean.Childs;
                // Routing rows are pruned first, both those the model omits and any unfilled ones,
                // so their operations can still be found through the routing's code before the row
                // disappears.
                var dataToDelete = routingsMasterBean.Where(childBean => !model.Routings.Any(routings => (childBean as IBillOfMaterialRouting).U_LineNum == routings.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).ToList();
                foreach (var childBean in dataToDelete)
                {
                    // Only filled rows cascade. An unfilled routing row is removed without
                    // touching any operations.
                    if ((childBean as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        var rtgCode = (childBean as IBillOfMaterialRouting).U_RtgCode;
                        // An operation belongs to a routing by sharing its U_RtgCode. Positions
                        // are collected into a list and deleted from highest to lowest, so
                        // removing one row does not shift the positions still waiting to be
                        // deleted. Example: matches at positions 2 and 5 are deleted as 5, then 2.
                        foreach (var pos in ((IAdvancedUDOChildBean)udo.RoutingOperations).IMasterBean.Childs.Where(opBean => (opBean as IBillOfMaterialRoutingOperations).U_RtgCode == rtgCode).Select(opBean => opBean.Pos).OrderByDescending(pos => pos).ToList())
                        {
                            udo.RoutingOperations.DelRowAtPos(pos);
                        }
                    }
                    // The routing row is removed only after its operations, because its U_RtgCode
                    // is what located them.
                    routingsMasterBean.Remove(childBean);
                }

                model.Routings.ForEach(routings =>
                {
                    IBillOfMaterialRouting routingsItem = null;
                    if (routings.U_LineNum == 0)
                    {
                        udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
                        if ((udo.Routings as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Routings.Add();
                            udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
                        }
                        routingsItem = udo.Routings;                        
                    }
                    else
                    {
                        routingsItem = routingsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRouting).U_LineNum == routings.U_LineNum) as IBillOfMaterialRouting;
                        if (routingsItem == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRouting.U_LineNum", $"{routings.U_LineNum}");
                        }
                    }

                    // The routing code is written before operations are handled, so the operation
                    // filter and any new operation rows below use the updated code.
                    if (routings.U_RtgCode != null) { routingsItem.U_RtgCode = routings.U_RtgCode; }
                    if (routings.U_IsDefault != null) { routingsItem.U_IsDefault = routings.U_IsDefault; }
                    if (routings.U_IsRollUpDefault != null) { routingsItem.U_IsRollUpDefault = routings.U_IsRollUpDefault; }
                    if (routings.U_Remarks != null) { routingsItem.U_Remarks = routings.U_Remarks; }
                    if (routings.U_TechInstructions != null) { routingsItem.U_TechInstructions = routings.U_TechInstructions; }
                    if (routings.U_ValidF != null) { routingsItem.U_ValidF = routings.U_ValidF.Value; }
                    if (routings.U_ValidT != null) { routingsItem.U_ValidT = routings.U_ValidT.Value; }
                    UDFsToUdo(routingsItem, routings, true);

                    // A null operations list is replaced with an empty one on the model itself.
                    // For this routing, null therefore means deleting every operation with its
                    // code, not leaving them as they are.
                    if (routings.RoutingOperations == null)
                    {
                        routings.RoutingOperations = new System.Collections.Generic.List<BillOfMaterialRoutingOperations>();
                    }
                    var routingOperationsMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperations).IMasterBean.Childs;
                    // Operations with this routing's code are removed if the model does not list
                    // their line number or if they are not filled. They are deleted by position
                    // from highest to lowest. OrderByDescending reads the whole filtered sequence
                    // before yielding, so the deletions do not disturb the query being iterated.
                    // Operations with a different code are left alone.
                    foreach (var pos in routingOperationsMasterBean.Where(childBean => (childBean as IBillOfMaterialRoutingOperations).U_RtgCode == routingsItem.U_RtgCode && (!routings.RoutingOperations.Any(routingOperations => (childBean as IBillOfMaterialRoutingOperations).U_LineNum == routingOperations.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(childBean => childBean.Pos).OrderByDescending(pos => pos))
                    {
                        udo.RoutingOperations.DelRowAtPos(pos);
                    }

                    routings.RoutingOperations.ForEach(routingOperations =>
                    {
                        IBillOfMaterialRoutingOperations routingOperationsItem = null;
                        if (routingOperations.U_LineNum == 0)
                        {
                            udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                            if ((udo.RoutingOperations as IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RoutingOperations.Add();
                                udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                            }
                            // A new operation gets its U_RtgCode through SetEditorValue, set to
                            // the routing just mapped. That shared code is the only link between
                            // the operation and its routing.
                            routingOperationsItem = udo.RoutingOperations;
                            (routingOperationsItem as IAdvancedUDOChildBean).SetEditorValue("U_RtgCode", routingsItem.U_RtgCode);
                        }
                        else
                        {
                            // An existing operation is found by U_LineNum across the whole
                            // operations table, not only among the rows that carry this routing's
                            // code.
                            routingOperationsItem = routingOperationsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperations).U_LineNum == routingOperations.U_LineNum) as IBillOfMaterialRoutingOperations;
                            if (routingOperationsItem == null)
                            {
                                throw new NotFoundException($"{nameof(IBillOfMaterialRoutingOperations)}.{nameof(routingOperations.U_LineNum)}", $"{routingOperations.U_LineNum}");
                            }
                        }

                        if (routingOperations.U_ResCode != null) { routingOperationsItem.U_ResCode = routingOperations.U_ResCode; }
                        if (routingOperations.U_Sequence != null) { routingOperationsItem.U_Sequence = routingOperations.U_Sequence.Value; }
                        if (routingOperations.U_OperationNo != null) { routingOperationsItem.U_OperationNo = routingOperations.U_OperationNo; }
                        if (routingOperations.U_YieldRate != null) { routingOperationsItem.U_YieldRate = routingOperations.U_YieldRate.Value; }
                        if (routingOperations.U_YieldNumIsPercentage != null) { routingOperationsItem.U_YieldNumIsPercentage = routingOperations.U_YieldNumIsPercentage; }
                        if (routingOperations.U_Remarks != null) { routingOperationsItem.U_Remarks = routingOperations.U_Remarks; }
                        if (routingOperations.U_Description != null) { routingOperationsItem.U_Description = routingOperations.U_Description; }
                        if (routingOperations.U_UOM != null) { routingOperationsItem.U_UOM = routingOperations.U_UOM; }
                        UDFsToUdo(routingOperationsItem, routingOperations);
                    });
                });
            }
            else
            {
                ((IAdvancedUDOChildBean)udo.RoutingOperations).IMasterBean.ClearChilds();
                ((IAdvancedUDOChildBean)udo.Routings).IMasterBean.ClearChilds();
            }

            // Items follow the phantom order: rows are mapped first, and those the model omits are
            // removed afterwards. An empty list removes every row, and a null list clears the
            // table.
            if (model.Items != null)
            {
                var itemsMasterBean = ((IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
                model.Items.ForEach(items =>
                {
                    IBillOfMaterialItems itemsItem = null;
                    if (items.U_LineNum == 0)
                    {
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                        if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Items.Add();
                            udo.Items.SetCurrentLine(udo.Items.Count - 1);
                        }
                        itemsItem = udo.Items;
                    }
                    else
                    {
                        itemsItem = itemsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialItems).U_LineNum == items.U_LineNum) as IBillOfMaterialItems;
                        if (itemsItem == null)
                        {
                            throw new NotFoundException($"{nameof(IBillOfMaterialItems)}.{nameof(items.U_LineNum)}", $"{items.U_LineNum}");
                        }
                    }

                    if (items.U_ItemCode != null) { itemsItem.U_ItemCode = items.U_ItemCode; }
                    if (items.U_PlannedQty != null) { itemsItem.U_PlannedQty = (double)items.U_PlannedQty.Value; }
                    if (items.U_PlanUnitWeight != null) { itemsItem.U_PlanUnitWeight = (double)items.U_PlanUnitWeight.Value; }
                    if (items.U_WarehouseCode != null) { itemsItem.U_WarehouseCode = items.U_WarehouseCode; }
                    if (items.U_LineGroup != null) { itemsItem.U_LineGroup = items.U_LineGroup; }
                    if (items.U_DocEntry != null) { itemsItem.U_DocEntry = items.U_DocEntry.Value; }
                    if (items.U_PcGrpCode != null) { itemsItem.U_PcGrpCode = items.U_PcGrpCode; }
                    if (items.U_ILoss != null) { itemsItem.U_ILoss = (double)items.U_ILoss.Value; }
                    if (items.U_FLoss != null) { itemsItem.U_FLoss = (double)items.U_FLoss.Value; }
                    UDFsToUdo(itemsItem, items);
                });

                // Take a snapshot of the rows to drop before removing any, so the removals do not
                // alter the sequence being filtered.
                var dataToDelete = itemsMasterBean.Where(childBean => !model.Items.Any(items => (childBean as IBillOfMaterialItems).U_LineNum == items.U_LineNum)).ToList();
                foreach (var childBean in dataToDelete)
                {
                    itemsMasterBean.Remove(childBean);
                }
            }
            else
            {
                ((IAdvancedUDOChildBean)udo.Items).IMasterBean.ClearChilds();
            }

            // Co-products use the same map-then-prune order as items, and a null list clears the
            // table.
            if (model.CoProducts != null)
            {
                var coProductsMasterBean = ((IAdvancedUDOChildBean)udo.CoProducts).IMasterBean.Childs;
                model.CoProducts.ForEach(coProducts =>
                {
                    IBillOfMaterialCoProducts coProductsItem = null;
                    if (coProducts.U_LineNum == 0)
                    {
                        udo.CoProducts.SetCurrentLine(udo.CoProducts.Count - 1);
                        if ((udo.CoProducts as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.CoProducts.Add();
                            udo.CoProducts.SetCurrentLine(udo.CoProducts.Count - 1);
                        }
                        coProductsItem = udo.CoProducts;
                    }
                    else
                    {
                        coProductsItem = coProductsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialCoProducts).U_LineNum == coProducts.U_LineNum) as IBillOfMaterialCoProducts;
                        if (coProductsItem == null)
                        {
                            throw new NotFoundException($"{nameof(IBillOfMaterialCoProducts)}.{nameof(coProducts.U_LineNum)}", $"{coProducts.U_LineNum}");
                        }
                    }

                    if (coProducts.U_ItemCode != null) { coProductsItem.U_ItemCode = coProducts.U_ItemCode; }
                    if (coProducts.U_Quantity != null) { coProductsItem.U_Quantity = (double)coProducts.U_Quantity.Value; }
                    if (coProducts.U_Factor != null) { coProductsItem.U_Factor = (double)coProducts.U_Factor.Value; }
                    if (coProducts.U_SubReqCode != null) { coProductsItem.U_SubReqCode = coProducts.U_SubReqCode; }
                    if (coProducts.U_AllocationBaseQty != null) { coProductsItem.U_AllocationBaseQty = (double)coProducts.U_AllocationBaseQty.Value; }
                    if (coProducts.U_Remarks != null) { coProductsItem.U_Remarks = coProducts.U_Remarks; }
                    UDFsToUdo(coProductsItem, coProducts);
                });

                // A co-product row survives only if some model row carries the same U_LineNum.
                var dataToDelete = coProductsMasterBean.Where(childBean => !model.CoProducts.Any(coProducts => (childBean as IBillOfMaterialCoProducts).U_LineNum == coProducts.U_LineNum)).ToList();
                foreach (var childBean in dataToDelete)
                {
                    coProductsMasterBean.Remove(childBean);
                }
            }
            else
            {
                ((IAdvancedUDOChildBean)udo.CoProducts).IMasterBean.ClearChilds();
            }

            // Scraps are merged in the same way: append or edit each model row, then remove the
            // rows the model omits.
            if (model.Scraps != null)
            {
                var scrapsMasterBean = ((IAdvancedUDOChildBean)udo.Scraps).IMasterBean.Childs;
                model.Scraps.ForEach(scraps =>
                {
                    IBillOfMaterialScraps scrapsItem = null;
                    if (scraps.U_LineNum == 0)
                    {
                        udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
                        if ((udo.Scraps as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Scraps.Add();
                            udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
                        }
                        scrapsItem = udo.Scraps;
                    }
                    else
                    {
                        scrapsItem = scrapsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialScraps).U_LineNum == scraps.U_LineNum) as IBillOfMaterialScraps;
                        if (scrapsItem == null)
                        {
                            throw new NotFoundException($"{nameof(IBillOfMaterialScraps)}.{nameof(scraps.U_LineNum)}", $"{scraps.U_LineNum}");
                        }
                    }

                    if (scraps.U_ItemCode != null) { scrapsItem.U_ItemCode = scraps.U_ItemCode; }
                    if (scraps.U_Quantity != null) { scrapsItem.U_Quantity = (double)scraps.U_Quantity.Value; }
                    if (scraps.U_Factor != null) { scrapsItem.U_Factor = (double)scraps.U_Factor.Value; }
                    if (scraps.U_Remarks != null) { scrapsItem.U_Remarks = scraps.U_Remarks; }
                    UDFsToUdo(scrapsItem, scraps);
                });

                // The scrap rows to remove are collected in a list before any Remove call.
                var dataToDelete = scrapsMasterBean.Where(childBean => !model.Scraps.Any(scraps => (childBean as IBillOfMaterialScraps).U_LineNum == scraps.U_LineNum)).ToList();
                foreach (var childBean in dataToDelete)
                {
                    scrapsMasterBean.Remove(childBean);
                }
            }
            else
            {
                ((IAdvancedUDOChildBean)udo.Scraps).IMasterBean.ClearChilds();
            }

            // The header's user-defined fields are copied onto the UDO itself, after all child
            // tables have been merged.
            UDFsToUdo(udo, model);
        }
    }
}
