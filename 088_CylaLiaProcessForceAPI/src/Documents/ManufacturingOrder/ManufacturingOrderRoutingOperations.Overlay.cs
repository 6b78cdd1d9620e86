/*
 * Supports operation overlays on manufacturing order routing operations: it estimates the time an
 * overlaid operation spends on a partial quantity, resolves the operation that this one overlays,
 * and guards changes to the operation code. Before the code changes, the handler refuses the
 * change if another operation overlays this one, checks that the operation exists, and deletes
 * this operation's dependent rows from the order.
 */
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Linq;
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperations : ChildBeans, IManufacturingOrderRoutingOperations
    {
        /// <summary>
        /// Prorates the run time of the earliest-starting resource by quantity. For example, a
        /// calculation quantity of 100 over 2 resources gives 50 per resource, so with a run total
        /// of one hour a quantity of 10 yields 12 minutes. The earliest resource is returned
        /// through the out parameter.
        /// </summary>
        internal TimeSpan GetOverlayEffort(double quantity, out IManufacturingOrderRoutingOperationResources resource)
        {
            resource = null;
            double calculationQuantity = this.GetCalucationQuantity() / ChildResources.Count();
            resource = (ChildResources.OrderBy(k => GetDateTime(k.U_RunStartDate, k.U_RunStartTime)))?.First();
            // A quantity above the per-resource share returns zero effort, although the resource
            // is still set.
            if (calculationQuantity >= quantity)
            {
                var runTotal = resource.U_RunTotal;
                return TimeSpan.FromSeconds(runTotal.TotalSeconds * quantity / calculationQuantity);
            }
            else
                return TimeSpan.Zero;
        }

        /// <summary>
        /// An overlay counts only when both the code and a positive line id are present.
        /// </summary>
        internal bool HasOverlayedOperation => !string.IsNullOrEmpty(U_OprOverlayCode) && U_OprOverlayId > 0;

        /// <summary>
        /// Looks the target up by line number in the owning order's routing operations, so the
        /// result is null when no line matches.
        /// </summary>
        internal ManufacturingOrderRoutingOperations OverlayedOperation =>
            !HasOverlayedOperation ? null :
            (ManufacturingOrderRoutingOperations)((IManufacturingOrder)BaseUdo)
            .RoutingOperations.FirstOrDefault(p => p.U_LineNum == U_OprOverlayId);

        private void ManufacturingOrderRoutingOperations_Before_U_OprCodeChanged(object sender, Core.Structures.PropertyChangingEventArgs eventargs, out bool cancel)
        {
            cancel = false;
            // Changes that come from loading the UDO skip validation and cleanup.
            if ((MOR as ManufacturingOrder).ChangingFromUdo)
                return;
            // U_OprCode still holds the current code here, because the new one is in
            // eventargs.NewValue.
            if (string.IsNullOrEmpty(U_OprCode) && string.IsNullOrEmpty(MOR.U_RtgCode))
            {
                cancel = true;
                return;
            }
            else if (string.IsNullOrEmpty(U_OprCode))
                return;

            // Any operation that overlays this line blocks the change, because the loop throws on
            // its first match.
            foreach (var overlayingOperations in MOR.RoutingOperations
                .Where(p => p.U_OprOverlayCode == U_OprCode && p.U_OprOverlayId == U_LineNum))
                throw new RelatedOverlayOperationDetectedException(
                    Translation.GetTranslatedMessage("CT_PF_BOM_CantChangeOperationOverlayRelationDetected"));

            var operation = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Operation) as IOperation;
            // GetByOprCode returns 0 on success, so any other result means the operation was not
            // found.
            if (operation.GetByOprCode(U_OprCode) != 0)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CanFindThisOperation"), "Manufacturing Order");

            var taskOprProperties = MOR.RoutingOperationProperties.Where(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode).Select(p => ((ManufacturingOrderRoutingOperationProperties)p).CurrentPos);
            // Reverse buffers the positions before any row is deleted, so the collection is not
            // changed while the query is still reading it. Deleting from the highest position down
            // also keeps the positions still to be deleted valid.
            var A = taskOprProperties.Reverse();
            foreach (int oprPropertiesposition in A)
                MOR.RoutingOperationProperties.DelRowAtPos(oprPropertiesposition);

            var taskOprResources = MOR.RoutingOperationResources.Where(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode).Select(p => ((ManufacturingOrderRoutingOperationResources)p).CurrentPos);
            A = taskOprResources.Reverse();
            foreach (int oprResourcePosition in A)
                MOR.RoutingOperationResources.DelRowAtPos(oprResourcePosition);

            var taskOprResourceProperties = MOR.RoutingOperationResourceProperties.Where(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode).Select(p => ((ManufacturingOrderRoutingOperationResourceProperties)p).CurrentPos);
            A = taskOprResourceProperties.Reverse();
            foreach (int oprResourcePropertiesPosition in A)
                MOR.RoutingOperationResourceProperties.DelRowAtPos(oprResourcePropertiesPosition);

            var baseIOTask = MOR.RoutingOperationInputOutput.Where(p => p.U_RtgOprCode == U_RtgOprCode && p.U_OprCode == U_OprCode).Select(p => ((ManufacturingOrderRoutingOperationInputOutput)p).CurrentPos);
            A = baseIOTask.Reverse();
            foreach (int ioPosition in A)
                MOR.RoutingOperationInputOutput.DelRowAtPos(ioPosition);

            var propertiesIOTask = MOR.RoutingOperationInputOutputProperties.Where(p => p.U_RtgOprCode == U_RtgOprCode && p.U_OprCode == U_OprCode).Select(p => ((ManufacturingOrderRoutingOperationInputOutputProperties)p).CurrentPos);
            A = propertiesIOTask.Reverse();
            foreach (int ioPropetiesPosition in A)
                MOR.RoutingOperationInputOutputProperties.DelRowAtPos(ioPropetiesPosition);

            // Cleanup runs first, and then setting a new code without a routing code is still
            // cancelled.
            if (!string.IsNullOrEmpty((string)eventargs.NewValue) && string.IsNullOrEmpty(MOR.U_RtgCode))
                cancel = true;
        }

    }
}
