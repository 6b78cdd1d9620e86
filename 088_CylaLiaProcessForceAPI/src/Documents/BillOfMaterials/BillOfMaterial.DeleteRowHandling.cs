/*
 * Cascades and guards row deletions in a bill of materials' child collections before they happen.
 * BillOfMaterial_BeforeDeleteRow branches on the collection named in the event. Deleting a
 * routing, routing operation, operation resource or operation input/output row also removes the
 * rows in dependent collections that share its keys. Deleting an item, phantom, scrap or
 * co-product row either strips its operation input/output links (in DI mode, through
 * RemoveOperationRelationWhenDI) or aborts with an exception. Collections are read through a
 * current-line cursor, so each field read follows a SetCurrentLine call, and every removal
 * collects matching positions first and then deletes them from the highest down.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbouiCOM.Framework;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Common;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        /// <summary>
        /// Runs before a row is removed; e.RowNumber is the position of that row in the collection
        /// named by e.ObjectName. Every throw in this method comes before any deletion in its
        /// branch, so a rejected delete leaves the dependent rows as they were.
        /// </summary>
        private void BillOfMaterial_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            // Starts as not cancelled; only the non-DI component branches set it to true, right
            // before throwing.
            canel = false;
            List<int> posToRemove = new List<int>();
            
            if (e.ObjectName == "Routings")
            {
                Routings.SetCurrentLine(e.RowNumber);
                // The routing code is captured once so the later loops can compare against it
                // while other collections' cursors move.
                string rtgCode = Routings.U_RtgCode;
                // Gathers the positions of every operation of the routing being deleted; Routings
                // stays on the deleted row because only the RoutingOperations cursor moves in this
                // loop.
                for (int i = 0; i < RoutingOperations.Count; i++)
                {
                    RoutingOperations.SetCurrentLine(i);
                    if (Routings.U_RtgCode == RoutingOperations.U_RtgCode)
                    {
                        posToRemove.Add(i);
                    }
                }

                // Positions are deleted from highest to lowest so removing one row does not shift
                // the positions still waiting: with matches at 1, 3 and 4 the order is 4, 3, 1,
                // whereas deleting 1 first would move the old row 3 to position 2 and the wrong
                // row would go next.
                posToRemove.Sort();
                posToRemove.Reverse();
                foreach (var item in posToRemove)
                {
                    RoutingOperations.DelRowAtPos(item);
                }
                // The list is reused for each dependent collection and must be emptied before the
                // next scan; the loops fill it in ascending order, which is why Reverse alone
                // gives a descending order.
                posToRemove.Clear();
                // Resources, operation properties, resource properties, input/output rows and
                // input/output properties of the routing are removed in turn, each matched only by
                // routing code.
                for (int i = 0; i < RoutingOperationResources.Count; i++)
                {
                    RoutingOperationResources.SetCurrentLine(i);
                    if (RoutingOperationResources.U_RtgCode == rtgCode)
                    {
                        posToRemove.Add(i);
                    }
                }

                posToRemove.Reverse();
                foreach (var item in posToRemove)
                {
                    RoutingOperationResources.DelRowAtPos(item);
                }
                posToRemove.Clear();
                for (int i = 0; i < RoutingOperationProperties.Count; i++)
                {
                    RoutingOperationProperties.SetCurrentLine(i);
                    if (RoutingOperationProperties.U_RtgCode == rtgCode)
                    {
                        posToRemove.Add(i);
                    }
                }

                posToRemove.Reverse();
                foreach (var item in posToRemove)
                {
                    RoutingOperationProperties.DelRowAtPos(item);
                }
                posToRemove.Clear();
                for (int i = 0; i < RoutingsOperationResourceProperties.Count; i++)
                {
                    RoutingsOperationResourceProperties.SetCurrentLine(i);
                    if (RoutingsOperationResourceProperties.U_RtgCode == rtgCode)
                    {
                        posToRemove.Add(i);
                    }
                }

                posToRemove.Reverse();
                foreach (var item in posToRemove)
                {
                    RoutingsOperationResourceProperties.DelRowAtPos(item);
                }
                posToRemove.Clear();
                for (int i = 0; i < RoutingsOperationInputOutput.Count; i++)
                {
                    RoutingsOperationInputOutput.SetCurrentLine(i);
                    if (RoutingsOperationInputOutput.U_RtgCode == rtgCode)
                    {
                        posToRemove.Add(i);
                    }
                }

                posToRemove.Reverse();
                foreach (var item in posToRemove)
                {
                    RoutingsOperationInputOutput.DelRowAtPos(item);
                }

                posToRemove.Clear();
                for (int i = 0; i < RoutingsOperationInputOutputProperties.Count; i++)
                {
                    RoutingsOperationInputOutputProperties.SetCurrentLine(i);
                    if (RoutingsOperationInputOutputProperties.U_RtgCode == rtgCode)
                    {
                        posToRemove.Add(i);
                    }
                }

                posToRemove.Reverse();
                foreach (var item in posToRemove)
                {
                    RoutingsOperationInputOutputProperties.DelRowAtPos(item);
                }
            }
            else if (e.ObjectName == "RtgOperations")
            {
                RoutingOperations.SetCurrentLine(e.RowNumber);
                // Line number of the operation, used to find operations that refer to it as their
                // overlay.
                int linenium = RoutingOperations.U_LineNum;
                // Rejects the delete if another operation overlays this one, meaning it has
                // U_OprOverlayId equal to this line number, a non-empty overlay code and no
                // phantom BOM code.
                if (RoutingOperations.Where(p => p.U_OprOverlayId == linenium && !string.IsNullOrEmpty(p.U_OprOverlayCode) && string.IsNullOrEmpty(p.U_PhantomBOMCode)).Count() > 0)
                {
                    throw new UDOException("Can Remove row This operation is used as averlayed Operation.", UDOCode);
                }
                // Selects the deleted row again so the three keys below are read from it.
                RoutingOperations.SetCurrentLine(e.RowNumber);
                string oprCode = RoutingOperations.U_OprCode;
                int rtgOpr = RoutingOperations.U_RtgOprCode;
                string rtgCode = RoutingOperations.U_RtgCode;
                List<int> posToRemove1 = new List<int>();
                for (int i = 0; i < RoutingOperationProperties.Count; i++)
                {
                    RoutingOperationProperties.SetCurrentLine(i);
                    // A property belongs to the deleted operation only when operation code,
                    // routing operation code and routing code all match.
                    if (RoutingOperationProperties.U_OprCode == oprCode &&
                        RoutingOperationProperties.U_RtgOprCode == rtgOpr &&
                        rtgCode == RoutingOperationProperties.U_RtgCode)
                    {
                        posToRemove1.Add(i);
                    }
                }

                posToRemove1.Sort();
                posToRemove1.Reverse();
                foreach (var item in posToRemove1)
                {
                    RoutingOperationProperties.DelRowAtPos(item);
                }

                posToRemove1.Clear();
                // Resources of the operation are matched on the same three keys and removed
                // highest position first.
                for (int i = 0; i < RoutingOperationResources.Count; i++)
                {
                    RoutingOperationResources.SetCurrentLine(i);
                    if (RoutingOperationResources.U_OprCode == oprCode &&
                        RoutingOperationResources.U_RtgOprCode == rtgOpr &&
                        rtgCode == RoutingOperationResources.U_RtgCode)
                    {
                        posToRemove1.Add(i);
                    }
                }

                posToRemove1.Sort();
                posToRemove1.Reverse();
                foreach (var item in posToRemove1)
                {
                    RoutingOperationResources.DelRowAtPos(item);
                }
            }
            else if (e.ObjectName == "RtgOprResource")
            {
                RoutingOperationResources.SetCurrentLine(e.RowNumber);
                // Only a machine resource with a code is checked: if any resource in the same
                // routing and routing operation names this machine in U_MachineCode, the delete is
                // refused with a translated message.
                if (RoutingOperationResources.U_RscType == ResourceType.Machine && !string.IsNullOrEmpty(RoutingOperationResources.U_RscCode))
                {
                    string rtgcode = RoutingOperationResources.U_RtgCode;
                    int rtgopr = RoutingOperationResources.U_RtgOprCode;
                    string rsccode = RoutingOperationResources.U_RscCode;
                    if (RoutingOperationResources.Count(p => rtgcode == p.U_RtgCode && p.U_RtgOprCode == rtgopr && p.U_MachineCode == rsccode) > 0)
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceRelatedTool"), "Routing");
                    }
                }
                // Reselects the deleted resource, because the properties in the loop are compared
                // with whatever line is current in RoutingOperationResources.
                RoutingOperationResources.SetCurrentLine(e.RowNumber);
                List<int> posToRemove1 = new List<int>();
                for (int i = 0; i < RoutingsOperationResourceProperties.Count; i++)
                {
                    RoutingsOperationResourceProperties.SetCurrentLine(i);
                    // A resource property matches when routing code and routing operation code
                    // agree and its U_RtOpRscCode equals the resource's U_RtgOprRscCode.
                    if (RoutingsOperationResourceProperties.U_RtgCode == RoutingOperationResources.U_RtgCode &&
                        RoutingOperationResources.U_RtgOprCode == RoutingsOperationResourceProperties.U_RtgOprCode &&
                        RoutingsOperationResourceProperties.U_RtOpRscCode == RoutingOperationResources.U_RtgOprRscCode)
                    {
                        posToRemove1.Add(i);
                    }
                }
                // Positions were added in ascending order, so Reverse gives the highest-first
                // order the deletion needs.
                posToRemove1.Reverse();
                foreach (var item in posToRemove1)
                {
                    RoutingsOperationResourceProperties.DelRowAtPos(item);
                }
            }
            else if (e.ObjectName == "RtgOprInOut")
            {
                RoutingsOperationInputOutput.SetCurrentLine(e.RowNumber);
                List<int> posToRemove1 = new List<int>();
                for (int i = 0; i < RoutingsOperationInputOutputProperties.Count; i++)
                {
                    RoutingsOperationInputOutputProperties.SetCurrentLine(i);
                    // An input/output property belongs to the deleted row when routing code,
                    // routing operation code, U_IOOprCode and operation code all match;
                    // RoutingsOperationInputOutput stays on the deleted row during the loop.
                    if (RoutingsOperationInputOutputProperties.U_RtgCode == RoutingsOperationInputOutput.U_RtgCode &&
                        RoutingsOperationInputOutputProperties.U_RtgOprCode == RoutingsOperationInputOutput.U_RtgOprCode &&
                        RoutingsOperationInputOutputProperties.U_IOOprCode == RoutingsOperationInputOutput.U_IOOprCode &&
                        RoutingsOperationInputOutputProperties.U_OprCode == RoutingsOperationInputOutput.U_OprCode)
                    {
                        posToRemove1.Add(i);
                    }
                }
                posToRemove1.Reverse();
                foreach (var item in posToRemove1)
                {
                    // ChangingFromUdo is set only for the span of each single deletion and reset
                    // right after it.
                    ChangingFromUdo = true;
                    RoutingsOperationInputOutputProperties.DelRowAtPos(item);
                    ChangingFromUdo = false;
                }
            }
            else if (e.ObjectName == "Items")
            {
                Items.SetCurrentLine(e.RowNumber);
                // Finds the operation input/output rows that link to this component, where
                // U_BaseLine holds the component's U_LineNum and U_ItemType its kind. The query is
                // lazy and runs again on Count() and on each First(), reading the current Items
                // line every time.
                var relatedOperation =
                    RoutingsOperationInputOutput.Where(
                        p =>
                            p.U_BaseLine == Items.U_LineNum &&
                            p.U_ItemType == CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Item);
                if (relatedOperation.Count() != 0)
                {
                    // In DI mode the links are removed so the component row can go; otherwise the
                    // delete is refused, and the message names the routing and operation of the
                    // first linked row.
                    if (this.DIMode.Equals(true))
                    {
                        RemoveOperationRelationWhenDI(Items.U_LineNum, CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Item);
                    }
                    else
                    {
                        canel = true;
                        throw new UDOException(Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation"
                            , relatedOperation.First().U_RtgCode, relatedOperation.First().U_OprCode), "BillOfMaterials");
                    }
                }
            }

            // Phantoms, scraps and co-products follow the same rule as items, each matched on its
            // own component type, so a line number shared between component kinds does not
            // cross-match.
            if (e.ObjectName == "Phantoms")
            {
                Phantoms.SetCurrentLine(e.RowNumber);
                var relatedOperation =
                    RoutingsOperationInputOutput.Where(
                        p =>
                            p.U_BaseLine == Phantoms.U_LineNum &&
                            p.U_ItemType == CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Phantom);
                if (relatedOperation.Count() != 0)
                {
                    if (this.DIMode.Equals(true))
                    {
                        RemoveOperationRelationWhenDI(Phantoms.U_LineNum, CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Phantom);
                    }
                    else
                    {
                        canel = true;
                        throw new UDOException(Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation"
                            , relatedOperation.First().U_RtgCode, relatedOperation.First().U_OprCode), "BillOfMaterials");
                    }
                }
            }
            if (e.ObjectName == "Scraps")
            {
                Scraps.SetCurrentLine(e.RowNumber);
                var relatedOperation = RoutingsOperationInputOutput.Where(p => p.U_BaseLine == Scraps.U_LineNum && p.U_ItemType == CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Scrap);
                if (relatedOperation.Count() != 0)
                {
                    if (this.DIMode.Equals(true))
                    {
                        RemoveOperationRelationWhenDI(Scraps.U_LineNum, CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Scrap);
                    }
                    else
                    {
                        canel = true;
                        throw new UDOException(Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation"
                            , relatedOperation.First().U_RtgCode, relatedOperation.First().U_OprCode), "BillOfMaterials");
                    }

                }
            }
            if (e.ObjectName == "CoProducts")
            {
                CoProducts.SetCurrentLine(e.RowNumber);
                var relatedOperation =
                    RoutingsOperationInputOutput.Where(
                        p =>
                            p.U_BaseLine == CoProducts.U_LineNum &&
                            p.U_ItemType == CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Cooproduct);
                if (relatedOperation.Count() != 0)
                {
                    if (this.DIMode.Equals(true))
                    {
                        RemoveOperationRelationWhenDI(CoProducts.U_LineNum, CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Cooproduct);
                    }
                    else
                    {
                        canel = true;
                        throw new UDOException(Translation.GetTranslatedMessage("Canot_delete_Item_it_has_Related_operation"
                            , relatedOperation.First().U_RtgCode, relatedOperation.First().U_OprCode), "BillOfMaterials");
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every input/output row whose U_BaseLine and U_ItemType equal the given values,
        /// collecting positions in ascending order and removing them from the highest down so the
        /// remaining positions stay valid.
        /// </summary>
        private void RemoveOperationRelationWhenDI(int lineNumOfType, ManufacturingComponentType manType)
        {
            List<int> posToRemove = new List<int>();
            for (int i = 0; i < RoutingsOperationInputOutput.Count; i++)
            {
                RoutingsOperationInputOutput.SetCurrentLine(i);
                if (RoutingsOperationInputOutput.U_BaseLine == lineNumOfType && RoutingsOperationInputOutput.U_ItemType == manType)
                {
                    posToRemove.Add(i);
                }
            }
            posToRemove.Reverse();
            foreach (var pos in posToRemove)
            {
                RoutingsOperationInputOutput.DelRowAtPos(pos);
            }
        }

        private void BillOfMaterial_U_OccrCodeChanged(object sender, EventArgs e)
        {
        }
    }
}
