/*
 * Lets a manufacturing order's routing-operation resource line validate edits to its machine code,
 * compute resource codes, and move unreceipted quantity to a different resource. The machine-code
 * handler runs before the change, rejects invalid codes by throwing, and then puts the
 * collection's current line back on this row. When a resource is changed from PDC (the name used
 * in the code), the current row is closed at its receipted quantity and a new line is appended
 * with the remainder and copied schedule times. Tool lines that pointed at a replaced machine line
 * are then repointed to it.
 */
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperationResources : ProcessForce.API.Core.ChildBeans, IManufacturingOrderRoutingOperationResources
    {
        private void ManufacturingOrderRoutingOperationResources_BeforeMachineCodeChanged(object sender
            , PropertyChangingEventArgs eventargs
            , out bool cancel)
        {
            cancel = false;

            // Changes made by the order object itself skip all validation, and the row is not
            // repositioned.
            if (((ManufacturingOrder)this.BaseUdo).ChangingFromUdo)
                return;

            try
            {
                // Only tool rows may have their machine code edited; any other resource type
                // throws.
                if (U_RscType != ResourceType.Tool)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Routing_MachineCodeIsReadOnly"), ((ManufacturingOrder)this.BaseUdo).UDOCode);
                // A null or empty value is accepted without checks, so the machine link can be
                // cleared.
                if (string.IsNullOrEmpty(eventargs.NewValue as string))
                    return;

                var RscCode = (string)eventargs.NewValue;

                var Type = Technology.GetResourceType(this.Token, RscCode);
                if (Type != ResourceType.Machine)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Operation_MachineCodeMustBeMachine"), ((ManufacturingOrder)this.BaseUdo).UDOCode);

                // The machine must already be a resource line in the same routing and routing
                // operation.
                if (((ManufacturingOrder)this.BaseUdo).RoutingOperationResources.Count(p =>
                    p.U_RscCode == (string)eventargs.NewValue &&
                    p.U_RtgOprCode == this.U_RtgOprCode &&
                    p.U_RtgCode == this.U_RtgCode
                ) == 0)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MachineCodeNotFound"), ((ManufacturingOrder)this.BaseUdo).UDOCode);
            }
            finally
            {
                ((ManufacturingOrder)this.BaseUdo).RoutingOperationResources.SetCurrentLine(this.CurrentPos);
            }
        }

        /// <summary>
        /// Returns one more than the largest U_RtgOprRscCode across all resource lines, for example
        /// 7 when the largest is 6. With no lines, Max throws on the empty sequence.
        /// </summary>
        private int GenerateNextOprRscCode()
        {
            return MOR.RoutingOperationResources.Select(p => p.U_RtgOprRscCode).Max() + 1;
        }

        /// <summary>
        /// Returns the largest code only among lines of this routing and routing operation, and
        /// throws if none match.
        /// </summary>
        internal int GetMaxRtgOprRscCode()
        {
            return ((ManufacturingOrder)this.BaseUdo).RoutingOperationResources.Where(p => p.U_RtgOprCode == this.U_RtgOprCode && p.U_RtgCode == this.U_RtgCode).Max(k => k.U_RtgOprRscCode);
        }

        internal int ChangeResourceFromPDC(String RscCode)
        {
            var MOR = ((ManufacturingOrder)this.BaseUdo) as IManufacturingOrder;
            CylaLia.ProcessForce.API.Scheduling.ScheduleManager.FillReceiptedQtyOnMor(ref MOR);
            // For example, U_Qty 10 with 4 receipted leaves 4 on this inactive line and gives 6 to
            // the new line.
            var newQty = this.U_Qty - this.ReceiptedQuantity;
            this.Quantity = this.ReceiptedQuantity;
            this.U_Remarks += " Changed From PDC";
            this.U_Active = YesNoType.No;
            // Moves to the last row and appends a row only if that row is filled, so an empty
            // trailing row is reused.
            MOR.RoutingOperationResources.SetCurrentLine(MOR.RoutingOperationResources.Count - 1);
            if (((ChildBeans)MOR.RoutingOperationResources).IsRowFilled())
                MOR.RoutingOperationResources.Add();
            ((ManufacturingOrderRoutingOperationResources)MOR.RoutingOperationResources).U_RtgCode = this.U_RtgCode;
            MOR.RoutingOperationResources.U_OprCode = this.U_OprCode;
            MOR.RoutingOperationResources.U_RtgOprCode = this.U_RtgOprCode;
            MOR.RoutingOperationResources.U_RscCode = RscCode;
            var NewLine = MOR.RoutingOperationResources as ManufacturingOrderRoutingOperationResources;
            //  resource copy
            NewLine.U_Qty = newQty;
            NewLine.QueueStart = this.QueueStart;
            NewLine.QueueEffort = this.QueueEffort;
            NewLine.QueueEnd = this.QueueEnd;
            NewLine.SetupStart = this.SetupStart;
            NewLine.SetupEffort = this.SetupEffort;
            NewLine.SetupEnd = this.SetupEnd;
            NewLine.RunStart = this.RunStart;
            NewLine.RunEffort = this.RunEffort;
            NewLine.RunEnd = this.RunEnd;

            // Links the new line back to the line it replaces.
            NewLine.U_BaseRscLine = this.U_LineNum;

            NewLine.StockStart = this.StockStart;
            NewLine.StockEffort = this.StockEffort;
            NewLine.StockEnd = this.StockEnd;
            // The total is summed from this row's four efforts, not the new row's.
            NewLine.U_TotalSeconds = this.RunEffort + this.SetupEffort + this.QueueEffort + this.StockEffort;

            // A tool keeps its machine link. For a replaced machine, every tool row bound to this
            // machine line is moved to the new line.
            if (this.U_RscType == ResourceType.Tool)
            {
                NewLine.U_MachineCode = this.U_MachineCode;
                NewLine.U_MachineLineNum = this.U_MachineLineNum;
            }
            else if (this.U_RscType == ResourceType.Machine)
            {
                foreach (ManufacturingOrderRoutingOperationResources m in MOR.RoutingOperationResources.Where(p => p.U_MachineCode == this.U_RscCode && p.U_MachineLineNum == this.U_LineNum))
                {
                    m.U_MachineCode = RscCode;
                    m.U_MachineLineNum = NewLine.U_LineNum;
                }
            }

            return NewLine.U_LineNum;
        }
    }
}
