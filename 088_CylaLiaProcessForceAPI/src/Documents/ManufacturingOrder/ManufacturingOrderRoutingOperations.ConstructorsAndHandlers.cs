/*
 * Manages the routing-operation rows of a manufacturing order. The three constructors pass their
 * arguments to the base class, and each one starts the row with an empty list of resource
 * alternatives. When a row is added from outside, it gets a default sequence number. InitChild
 * registers the display-only fields and attaches two handlers, one for before a property changes
 * and one for after. Those handlers send each change to a validator or a recalculation based on
 * the property name. CalculateOperationTimeTotal sets the operation's start, end and total time
 * from its machine and subcontractor resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperations : ChildBeans, IManufacturingOrderRoutingOperations, IOperationTask
    {
        #region Constructors

        /// <inheritdoc />
        public ManufacturingOrderRoutingOperations(bool master, IUDOBean bean) : base(master, bean)
        {
            // AllAlternatives starts as an empty list, so it is not null after construction.
            AllAlternatives = new List<ResourceAlternative>();
        }

        /// <inheritdoc />
        public ManufacturingOrderRoutingOperations(bool master) : base(master)
        {
            AllAlternatives = new List<ResourceAlternative>();
        }

        /// <inheritdoc />
        public ManufacturingOrderRoutingOperations(ChildBeans beans) : base(beans)
        {
            AllAlternatives = new List<ResourceAlternative>();
        }

        #endregion

        /// <inheritdoc />
        public override bool IsRowFilled()
        {
            // A row counts as filled only when an operation code is set; a null or empty code
            // leaves the row empty.
            return !string.IsNullOrEmpty(U_OprCode);
        }

        #region ManufacturingOrderRoutingOperations_Added Event

        /// <inheritdoc />
        public override void Added(UdoEventArguments e)
        {
            // Adds flagged as Internal are skipped, so only outside additions get a default
            // sequence.
            if (!e.Internal)
            {
                if (!IsRowFilled())
                {
                    // An empty new row gets a sequence 10 above the current highest one; for
                    // example, a highest value of 30 gives 40.
                    U_OprSequence = (this.GetMaxValue<int>("U_OprSequence") + 10);
                }
            }
        }

        #endregion

        #region Init

        /// <inheritdoc />
        public override void InitChild()
        {
            base.InitChild();

            // Each display key maps to a short field key, and RowDS maps to RowNumDO, which is
            // also assigned to RowNumUDS below.
            List_DynamicFields.Add("RowDS", "RowNumDO");
            List_DynamicFields.Add("OperationName", "OprName");
            List_DynamicFields.Add("OperationOverlaySequence", "OprOverlS");
            List_DynamicFields.Add("OperationEndTime", "OpET");
            List_DynamicFields.Add("OperationStartTime", "OpST");
            List_DynamicFields.Add("OperationTotalTime", "OprTotal");
            List_DynamicFields.Add("OperationQCTestDocNum", "OprQCTest");
            List_DynamicFields.Add("OperationQCTestStatus", "OprQCStat");

            // Every declaration here has the string type, and RowDS gets no declaration of its
            // own.
            var d = new UDSDeclaration("OperationName", "OprName", typeof(string));
            UDSDeclaration.Add(d);

            d = new UDSDeclaration("OperationEndTime", "OpET", typeof(string));
            UDSDeclaration.Add(d);

            d = new UDSDeclaration("OperationStartTime", "OpST", typeof(string));
            UDSDeclaration.Add(d);

            d = new UDSDeclaration("OperationTotalTime", "OprTotal", typeof(string));
            UDSDeclaration.Add(d);

            d = new UDSDeclaration("OperationOverlaySequence", "OprOverlS", typeof(string));
            UDSDeclaration.Add(d);

            d = new UDSDeclaration("OperationQCTestDocNum", "OprQCTest", typeof(string));
            UDSDeclaration.Add(d);

            d = new UDSDeclaration("OperationQCTestStatus", "OprQCStat", typeof(string));
            UDSDeclaration.Add(d);

            RowNumUDS = "RowNumDO";

            // The handlers are attached only here, so property changes made before InitChild runs
            // are not routed.
            ValueChanged += ManufacturingOrderRoutingOperations_ValueChanged;
            ValueChanging += ManufacturingOrderRoutingOperations_ValueChanging;
        }

        private void ManufacturingOrderRoutingOperations_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            // The change goes through unless a validator sets cancel, and only U_OprCode and
            // U_OprOverlayQty have validators.
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_OprCode":
                    ManufacturingOrderRoutingOperations_Before_U_OprCodeChanged(sender, eventArgs, out canel);
                    break;

                case "U_OprOverlayQty":
                    ManufacturingOrderRoutingOperations_Before_U_OprOverlayValueChanged(sender, eventArgs, out canel);
                    break;
            }
        }

        private void ManufacturingOrderRoutingOperations_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_OprCode":

                    ManufacturingOrderRoutingOperations_U_OprCodeChanged(sender, eventArgs);
                    // After the code-change handler runs, the operation name and then the QC test
                    // status are recalculated from the new code.
                    SetOperationName();
                    SetOperationQCTestStatus();
                    break;

                // A change to either the overlay id or the overlay code recalculates the overlay
                // sequence.
                case "U_OprOverlayId":
                case "U_OprOverlayCode":
                    SetOperationOverlaySequence();
                    break;

                case "U_OperEndDate":
                    SetOperationEndTime();
                    break;

                case "U_OperStartDate":
                    SetOperationStartTime();
                    break;

                case "U_TotalSeconds":
                    SetOperationTotalTime();
                    break;

                case "U_QCTestDocEntry":
                    SetOperationQCTestStatus();
                    break;
            }
        }

        /// <summary>
        /// validating changes of U_OprOverlayValue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventargs"></param>
        /// <param name="cancel"></param>
        private void ManufacturingOrderRoutingOperations_Before_U_OprOverlayValueChanged(object sender, PropertyChangingEventArgs eventargs, out bool cancel)
        {
            cancel = false;
            // A negative value throws an exception instead of setting cancel, so the caller sees
            // an error rather than a quiet rejection.
            if ((double)eventargs.NewValue < 0)
            {
                throw new OperationOverlayValueRnageException(Translation.GetTranslatedMessage("CT_PF_BOM_OperationOverlayValueValidation"));
            }
        }

        #endregion InitChild

        internal void CalculateOperationTimeTotal(DateTime IncaseOfNullDate)
        {
            // Only machine and subcontractor resources count toward the operation's time window.
            var operations = ChildResources.Where(p => p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor);
            // The start is the earliest QueueStart among those resources, or the given fallback
            // date when there are none.
            DateTime minStart = operations.Any() ? operations.Min(p => (p as ManufacturingOrderRoutingOperationResources).QueueStart) : IncaseOfNullDate;
            // The start date and start time fields both get the same DateTime.
            U_OperStartDate = minStart;
            U_OperStartTime = minStart;
            // The end is the latest StockEnd among the same resources, with the same fallback.
            DateTime maxEnd = operations.Any() ? operations.Max(p => (p as ManufacturingOrderRoutingOperationResources).StockEnd) : IncaseOfNullDate;
            U_OperEndDate = maxEnd;
            U_OperEndTime = maxEnd;
            // The total is end minus start; for example, a start at 08:00 and an end at 10:30 give
            // 2.5 hours. With no matching resources, both ends use the fallback, so the total is
            // zero.
            U_TotalSeconds = maxEnd - minStart;
        }
    }
}
