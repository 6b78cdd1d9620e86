/*
 * Resets the schedule and quantity fields of every child resource row when the collection is
 * cloned, and defines private predicates that compare another resource row, operation or property
 * row with this object's codes. In the reset, each child's queue, setup, run and stock start and
 * end values go to DateTime.MinValue and their totals to TimeSpan.Zero. Each predicate requires
 * all of its listed fields to be equal.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperationResources : ChildBeans, IManufacturingOrderRoutingOperationResources
    {
        #region Clone

        /// <summary>
        /// Overrides the base clone hook and passes all the work to CloneImpl.
        /// </summary>
        internal override void Clone()
        {
            CloneImpl();
        }

        void CloneImpl()
        {
            // Each row in Childs is changed in place, and an empty collection leaves nothing to
            // change.
            foreach (ManufacturingOrderRoutingOperationResources child in Childs)
            {
                // The overall total and the four phase totals below are all set to TimeSpan.Zero,
                // so no duration remains from the source rows.
                child.U_TotalSeconds = TimeSpan.Zero;

                child.U_QueueStartDate = DateTime.MinValue;
                child.U_QueueStartTime = DateTime.MinValue;

                child.U_QueueEndDate = DateTime.MinValue;
                child.U_QueueEndTime = DateTime.MinValue;
                child.U_QueueTotal = TimeSpan.Zero;


                child.U_SetupStartDate = DateTime.MinValue;
                child.U_SetupStartTime = DateTime.MinValue;

                child.U_SetupEndDate = DateTime.MinValue;
                child.U_SetupEndTime = DateTime.MinValue;
                child.U_SetupTotal = TimeSpan.Zero;

                child.U_RunStartDate = DateTime.MinValue;
                child.U_RunStartTime = DateTime.MinValue;
                child.U_RunEndDate = DateTime.MinValue;
                child.U_RunEndTime = DateTime.MinValue;
                child.U_RunTotal = TimeSpan.Zero;

                child.U_StockStartDate = DateTime.MinValue;
                child.U_StockStartTime = DateTime.MinValue;
                child.U_StockEndDate = DateTime.MinValue;
                child.U_StockEndTime = DateTime.MinValue;
                child.U_StockTotal = TimeSpan.Zero;

                // Besides the times, the base line link and quantity go to zero, and each row is
                // marked active and not frozen.
                child.U_BaseRscLine = 0;
                child.U_Qty = 0;
                child.U_Active = YesNoType.Yes;
                child.U_Freeze = YesNoType.No;
            }
        }

        #endregion

        private bool presearch(IManufacturingOrderRoutingOperationResources p)
        {
            return
                p.U_RtgOprCode == U_RtgOprCode
                && p.U_RtgCode == U_RtgCode;
        }

        /// <summary>
        /// Checks the other row's machine code and machine line number against this row's own
        /// resource code and line number.
        /// </summary>
        private bool prematch(IManufacturingOrderRoutingOperationResources p)
        {
            return p.U_MachineCode == U_RscCode
                && p.U_MachineLineNum == U_LineNum;
        }

        /// <summary>
        /// Unlike prematch, this checks the machine code together with both routing codes and
        /// ignores the line number.
        /// </summary>
        private bool Match(IManufacturingOrderRoutingOperationResources p)
        {
            return p.U_MachineCode == U_RscCode
                   && p.U_RtgOprCode == this.U_RtgOprCode
                   && p.U_RtgCode == this.U_RtgCode;
        }

        private bool Match(IManufacturingOrderRoutingOperations p)
        {
            return p.U_OprCode == U_OprCode
                && p.U_RtgOprCode == this.U_RtgOprCode;
        }

        /// <summary>
        /// Matches a property row by its routing operation code and its resource code field against
        /// U_RtgOprRscCode.
        /// </summary>
        private bool MatchProperties(IManufacturingOrderRoutingOperationResourceProperties p)
        {
            return p.U_RtgOprCode == this.U_RtgOprCode
                && p.U_RtOpRscCode == this.U_RtgOprRscCode;
        }
    }
}
