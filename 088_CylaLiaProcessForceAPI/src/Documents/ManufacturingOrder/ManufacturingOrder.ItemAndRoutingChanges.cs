/*
 * Handles row deletion and changes of item, revision and routing on a manufacturing order.
 * BeforeDeleteRow switches on the child table named in the event. It blocks or allows deletion of
 * resources, items, phantoms, scraps and co-products. When an operation is deleted, it first
 * removes that operation's rows from five dependent collections. Revision and item changes
 * recompute U_BOMCode. Before a routing change, routing rows not from phantoms are pruned; after
 * it, the routing name, the operations copied from the bill of materials and, unless only MRP
 * properties are loaded, the header price are refreshed while ChangingFromUdo is true.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        #region Methods

        #region All

        /// <summary>
        /// Runs before a child row is deleted: an out flag of true cancels the deletion quietly,
        /// while a thrown UDOException stops it with a message. Each case first moves its
        /// collection to e.RowNumber, so the U_ properties read afterwards belong to the row being
        /// deleted.
        /// </summary>
        private void ManufacturingOrder_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            switch (e.ObjectName)
            {
                #region Resources
                case ManufacturingOrderConst.ROUTING_OPERATIONS_RESOURCES:
                    RoutingOperationResources.SetCurrentLine(e.RowNumber);
                    if (!string.IsNullOrEmpty(RoutingOperationResources.U_RscCode))
                    {
                        // Looks up a DocEntry in @CT_PF_OTR1 that matches this order's DocEntry,
                        // the resource code and the row's U_LineNum. Any result other than 0 or -1
                        // counts as a match, so the deletion is cancelled with a status bar
                        // warning rather than an exception.
                        var t = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OTR1", "DocEntry"
                                                                         , new string[] { "U_BaseEntry", "U_RscCode", "U_BaseLineNum" }, new string[] { DocEntry.ToString(), RoutingOperationResources.U_RscCode, RoutingOperationResources.U_LineNum.ToString() });
                        if (!string.IsNullOrEmpty(t.ToString()) && t != 0 && t != -1)
                        {
                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_TimeRecordingBlockThisResource"), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
                            canel = true;
                        }
                    }
                    // Only machine rows with a resource code are checked, and the check runs even
                    // when the time-recording lookup above has already cancelled.
                    if (RoutingOperationResources.U_RscType == ResourceType.Machine && !string.IsNullOrEmpty(RoutingOperationResources.U_RscCode))
                    {
                        var rtgcode = RoutingOperationResources.U_RtgCode;
                        var rtgopr = RoutingOperationResources.U_RtgOprCode;
                        var rsccode = RoutingOperationResources.U_RscCode;
                        // Throws when any line in the same routing and operation has this
                        // resource as its U_MachineCode.
                        if (RoutingOperationResources.Count(p => rtgcode == p.U_RtgCode && p.U_RtgOprCode == rtgopr && p.U_MachineCode == rsccode) > 0)
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceRelatedTool"), "MOR");
                    }
                    break;
                #endregion Resources
                #region Operation
                case ManufacturingOrderConst.ROUTING_OPERATIONS_NAME:
                    RoutingOperations.SetCurrentLine(e.RowNumber);
                    // Only operations whose status is NotStarted can be removed. For any other
                    // status it throws, and the message includes the status text translated from
                    // the key CT_PF_MOR_OprStatus followed by the status value.
                    if (RoutingOperations.U_Status != PFOperationStatus.NotStarted)
                    {
                        canel = true;
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MOR_OperationDeleteRowWithStatusError", Translation.GetTranslatedMessage("CT_PF_MOR_OprStatus" + RoutingOperations.U_Status)), "ManufacturingOrder");
                    }
                    // The pair U_OprCode and U_RtgOprCode picks out this operation's rows in
                    // properties, resources, resource properties, input/output and input/output
                    // properties; each group is removed below.
                    var OprCode = RoutingOperations.U_OprCode;
                    var RtgOprCode = RoutingOperations.U_RtgOprCode;
                    //properties
                    var opr = RoutingOperationProperties.Where(p => p.U_OprCode == OprCode && p.U_RtgOprCode == RtgOprCode)
                        .Select(p => ((ManufacturingOrderRoutingOperationProperties)p).CurrentPos);
                    // Positions are sorted from highest to lowest and copied to a list before any
                    // deletion. Removing the higher rows first keeps the lower positions still to
                    // be deleted pointing at the same rows. For example, with 2 and 5, row 5 goes
                    // first and row 2 is still where it was.
                    opr = opr.OrderByDescending(p => p).ToList();
                    foreach (int pos in opr)
                        RoutingOperationProperties.DelRowAtPos(pos);

                    //resources
                    var res = RoutingOperationResources.Where(p => p.U_OprCode == OprCode && p.U_RtgOprCode == RtgOprCode)
                       .OrderByDescending(p => p.U_RscType)
                        .Select(p => (ManufacturingOrderRoutingOperationResources)p).ToList();
                    // Resource rows are ordered by U_RscType descending, not by position, and each
                    // row's CurrentPos is read at the moment it is deleted.
                    foreach (var rsc in res)
                        RoutingOperationResources.DelRowAtPos(rsc.CurrentPos);
                    //resourceprops

                    var resp = RoutingOperationResourceProperties.Where(p => p.U_OprCode == OprCode && p.U_RtgOprCode == RtgOprCode)
                        .Select(p => ((ManufacturingOrderRoutingOperationResourceProperties)p).CurrentPos);
                    resp = resp.OrderByDescending(p => p).ToList();

                    foreach (int pos in resp)
                        RoutingOperationResourceProperties.DelRowAtPos(pos);

                    // input output
                    var plr = RoutingOperationInputOutput.Where(p => p.U_RtgOprCode == RtgOprCode && p.U_OprCode == OprCode)
                        .Select(p => ((ManufacturingOrderRoutingOperationInputOutput)p).CurrentPos);
                    plr = plr.OrderByDescending(p => p).ToList();
                    foreach (int pos in plr)
                        RoutingOperationInputOutput.DelRowAtPos(pos);
                    //input output props

                    var piop = RoutingOperationInputOutputProperties.Where(p => p.U_RtgOprCode == RtgOprCode && p.U_OprCode == OprCode)
                    .Select(p => ((ManufacturingOrderRoutingOperationInputOutputProperties)p).CurrentPos);
                    piop = piop.OrderByDescending(p => p).ToList();
                    foreach (int pos in piop)
                        RoutingOperationInputOutputProperties.DelRowAtPos(pos);

                    break;
                #endregion Operation
                #region Items
                case ManufacturingOrderConst.ITEMS_NAME:
                    Items.SetCurrentLine(e.RowNumber);
                    // The items row decides this through ManufacturingOrderItems.CanRemoveRow;
                    // false cancels without an exception. Scraps and co-products below follow the
                    // same pattern.
                    if (!((ManufacturingOrderItems)Items).CanRemoveRow())
                        canel = true;

                    break;
                #endregion Items
                #region Phantoms
                case ManufacturingOrderConst.PHANTOMS_NAME:
                    Phantoms.SetCurrentLine(e.RowNumber);
                    // Input/output rows are linked to this phantom when their U_BaseLine equals
                    // the phantom's U_LineNum and their item type is Phantom. When there are none,
                    // the deletion goes ahead.
                    var rechnge = RoutingOperationInputOutput.Where(p => p.U_BaseLine == Phantoms.U_LineNum && p.U_ItemType == ManufacturingComponentType.Phantom);
                    if (rechnge.Count() == 0)
                        break;
                    // In DI mode the linked input/output rows are removed and the deletion goes
                    // ahead. Otherwise it throws, naming the routing and operation of the first
                    // linked row.
                    if (DIMode == true)
                    {
                        RemoveOperationRelationWhenDI();
                        break;
                    }
                    canel = true;
                    throw new UDOException(Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation", rechnge.First().U_RtgCode, rechnge.First().U_OprCode), "BillOfMaterials");
                #endregion Phantoms
                #region Scraps
                case ManufacturingOrderConst.SCRAPS_NAME:
                    Scraps.SetCurrentLine(e.RowNumber);
                    if (!((ManufacturingOrderScraps)Scraps).CanRemoveRow())
                        canel = true;
                    break;
                #endregion Scraps
                #region Co-Products
                case ManufacturingOrderConst.COPRODUTS_NAME:
                    Coproducts.SetCurrentLine(e.RowNumber);
                    if (!((ManufacturingOrderCoproducts)Coproducts).CanRemoveRow())
                        canel = true;
                    break;
                    #endregion Co-Products
            }
        }

        /// <summary>
        /// Removes input/output rows tied to the phantom line that Phantoms is currently set to,
        /// using the same match as the phantom case above. It therefore depends on the caller
        /// having moved Phantoms to the row being deleted.
        /// </summary>
        private void RemoveOperationRelationWhenDI()
        {
            var toRemove = new List<int>();
            for (int i = 0; i < RoutingOperationInputOutput.Count; i++)
            {
                RoutingOperationInputOutput.SetCurrentLine(i);
                if (RoutingOperationInputOutput.U_BaseLine == Phantoms.U_LineNum && RoutingOperationInputOutput.U_ItemType == ManufacturingComponentType.Phantom)
                {
                    toRemove.Add(i);
                }
            }
            // Indices were gathered in ascending order; reversing them deletes from the end first,
            // so earlier indices still point at the rows that were matched.
            toRemove.Reverse();
            foreach (var i in toRemove)
                RoutingOperationInputOutput.DelRowAtPos(i);
        }

        /// <summary>
        /// Changing revision cause a changing BOM Code
        /// </summary>
        private void ManufacturingOrder_U_RevisionChanged(object sender, EventArgs e)
        {
            // Nothing happens when there is no item code. The operation code counter and the
            // custom code mapping are reset before the lookup. If no BOM code is found for the
            // item and revision, BillOfMaterialsNotExistsException is thrown and U_BOMCode keeps
            // its old value.
            if (!string.IsNullOrEmpty(U_ItemCode))
            {
                routingOperationCode = 0;
                routingCustomOperationCodeMapping.Clear();
                var bomCode = GetBillOfMaterialsCode(U_ItemCode, U_Revision);
                if (string.IsNullOrEmpty(bomCode))
                {
                    throw new BillOfMaterialsNotExistsException(Translation.GetTranslatedMessage("CT_PF_CantFindBomCode", U_ItemCode, U_Revision));
                }
                this.U_BOMCode = bomCode;
            }

        }

        /// <summary>
        /// Changing item code sets the BOM code for the item and revision
        /// </summary>
        private void ManufacturingOrder_U_ItemCodeChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.U_ItemCode))
            {
                // Unlike the revision handler, this assigns whatever GetBomCode returns, empty
                // included, without throwing and without resetting the operation code counters.
                U_BOMCode = Tools.ItemUtils.Technology.GetBomCode(Token, U_ItemCode, U_Revision);
            }
        }

        /// <summary>
        /// Changing Routing is disable when status is > planned
        /// </summary>
        private void ManufacturingOrder_BeforeU_RtgCodeChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangingEventArgs eventargs, out bool cancel)
        {
            // From Released onwards (the status enum is compared with >=) a routing change throws.
            // When the current U_RtgCode is empty, nothing is removed or cleaned before the new
            // value is set.
            cancel = false;
            if (this.U_Status >= ManufacturingOrderStatus.Released)
            {
                throw new CantChangeBillOfMateriaCodeInThisStatusException();
            }
            if (string.IsNullOrEmpty(U_RtgCode))
                return;
            RemoveRoutingChilds();
            Clean(false);
        }

        /// <summary>
        /// Remove all Routing DATA except operations that come from phantoms;
        /// </summary>
        public void RemoveRoutingChilds()
        {
            // Collects the U_RtgOprCode of filled operation rows whose U_Origin is Phantom. Each
            // of the six routing collections keeps rows with one of these codes and deletes all
            // others, iterating from the last index down so deletions don't shift rows not yet
            // visited. Afterwards, all six collections have every field marked as changed.
            var notTorRemove = RoutingOperations.Where(p => ((ManufacturingOrderRoutingOperations)p).IsRowFilled() && p.U_Origin == ItemOriginType.Phantom).Select(p => p.U_RtgOprCode).ToList();
            for (int i = RoutingOperations.Count - 1; i >= 0; i--)
            {
                RoutingOperations.SetCurrentLine(i);
                if (!notTorRemove.Any(p => p == RoutingOperations.U_RtgOprCode))
                {
                    RoutingOperations.DelRowAtPos(i);
                }
            }
            for (int i = RoutingOperationResources.Count - 1; i >= 0; i--)
            {
                RoutingOperationResources.SetCurrentLine(i);
                if (!notTorRemove.Any(p => p == RoutingOperationResources.U_RtgOprCode))
                {
                    RoutingOperationResources.DelRowAtPos(i);
                }
            }
            for (int i = RoutingOperationResourceProperties.Count - 1; i >= 0; i--)
            {
                RoutingOperationResourceProperties.SetCurrentLine(i);
                if (!notTorRemove.Any(p => p == RoutingOperationResourceProperties.U_RtgOprCode))
                {
                    RoutingOperationResourceProperties.DelRowAtPos(i);
                }
            }
            for (int i = RoutingOperationProperties.Count - 1; i >= 0; i--)
            {
                RoutingOperationProperties.SetCurrentLine(i);
                if (!notTorRemove.Any(p => p == RoutingOperationProperties.U_RtgOprCode))
                {
                    RoutingOperationProperties.DelRowAtPos(i);
                }
            }
            for (int i = RoutingOperationInputOutputProperties.Count - 1; i >= 0; i--)
            {
                RoutingOperationInputOutputProperties.SetCurrentLine(i);
                if (!notTorRemove.Any(p => p == RoutingOperationInputOutputProperties.U_RtgOprCode))
                {
                    RoutingOperationInputOutputProperties.DelRowAtPos(i);
                }
            }
            for (int i = RoutingOperationInputOutput.Count - 1; i >= 0; i--)
            {
                RoutingOperationInputOutput.SetCurrentLine(i);
                if (!notTorRemove.Any(p => p == RoutingOperationInputOutput.U_RtgOprCode))
                {
                    RoutingOperationInputOutput.DelRowAtPos(i);
                }
            }
            ((ManufacturingOrderRoutingOperations)RoutingOperations).FieldDictionary.SetAllFieldsAsChanged();
            ((ManufacturingOrderRoutingOperationResources)RoutingOperationResources).FieldDictionary.SetAllFieldsAsChanged();
            ((ManufacturingOrderRoutingOperationProperties)RoutingOperationProperties).FieldDictionary.SetAllFieldsAsChanged();
            ((ManufacturingOrderRoutingOperationResourceProperties)RoutingOperationResourceProperties).FieldDictionary.SetAllFieldsAsChanged();
            ((ManufacturingOrderRoutingOperationInputOutput)RoutingOperationInputOutput).FieldDictionary.SetAllFieldsAsChanged();
            ((ManufacturingOrderRoutingOperationInputOutputProperties)RoutingOperationInputOutputProperties).FieldDictionary.SetAllFieldsAsChanged();
        }

        /// <summary>
        /// Changing routing copies the routing operations from the bill of materials
        /// </summary>
        private void ManufacturingOrder_U_RtgCodeChanged(object sender, EventArgs e)
        {
            try
            {
                // A frozen order throws before anything is changed; because the throw is inside
                // the try, the finally block still resets ChangingFromUdo.
                if (U_Freeze == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("MOR_CantChangeRoutingForFreezedMOR"),"Manufactiring Order");
                // ChangingFromUdo stays true while the routing name, operations and price are set,
                // and the finally block resets it on success or failure.
                ChangingFromUdo = true;
                var rtgcode = this.U_RtgCode;
                // The routing name is set before the item code check, so U_RtgName is already
                // updated even when that check throws.
                this.U_RtgName = GetRoutingName(rtgcode);
                if (string.IsNullOrEmpty(U_ItemCode))
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("MOR_Fill_Item_Code_First"), "Menufacturing Order");
                // The bill of materials is looked up from the item and revision; a null result
                // throws before any operations are copied.
                var bom = GetBillOfMaterialsByCode(Token, GetBillOfMaterialsCode(U_ItemCode, U_Revision));
                if (bom == null)
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("MOR_CanFindBOM"), "Manufactiring Order");
                CopyRoutingOperationsParent(bom);
                // The receipt price comes from the item, warehouse, revision and new routing code,
                // and is skipped when only MRP properties are loaded.
                if(!IsLoadOnlyNeededForMRPProperites)
                    U_Price = DataProvider.GetReceiptPriceForHeader(this.U_ItemCode,this.U_Warehouse,this.U_Revision,this.U_RtgCode);
            }
            finally
            {
                ChangingFromUdo = false;
            }

        }
        #endregion
        #endregion
    }
}
