/*
 * Computes per-resource phase durations for a manufacturing order routing operation and exposes
 * each phase's start and end moment as a formatted string. CalculateResourceTimeSpans gets queue,
 * setup, run and stock durations from the effort calculation, stores them in the U_*Total fields
 * and sums them into U_TotalSeconds. The *StartDateStartTime and *EndTime properties read those
 * totals together with the stored start date and time fields. InitChild wires ValueChanging and
 * ValueChanged handlers, which route changes to the resource code and machine code to dedicated
 * handlers.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling.Helpers;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperationResources : ChildBeans, IManufacturingOrderRoutingOperationResources
    {
        private TaskStatus _Status = TaskStatus.Working;
        private string[] OmmitedColumnsInCopy = new string[] {
                                                                 "U_LineNum",
                                                                 "U_RtgCode",
                                                                 "U_OprCode",
                                                                 "U_RtgOprCode",
                                                                 "U_RtgOprRscCode",
                                                                 "U_BaseRscLine",
                                                                 "U_MorCode",
                                                                 "U_RscCode"
                                                             };

        string oldResourceCode = string.Empty;


        /// <summary>
        /// Effort is computed from this row's U_Qty, which replaces the headerQuantity argument
        /// before use, so the value passed in does not change the result.
        /// </summary>
        public void CalculateResourceTimeSpans(double headerQuantity)
        {
            // Exceptions reach the caller unchanged, and totals assigned before a failure keep
            // their new values.
            try
            {
                headerQuantity = U_Qty;
                // The returned effort supplies queue, setup, run and stock durations, which are
                // stored as TimeSpans on the row.
                var res = CalculateResurceEffort(U_Qty);
                U_QueueTotal = res.QueueTime;
                U_SetupTotal = res.SetupTime;
                U_RunTotal = res.RunTime;
                U_StockTotal = res.StockTime;

                // With a fixed run rate the run time counts once; otherwise it is multiplied by
                // U_NrOfResources. For example, queue 10 min, setup 5 min, run 30 min and stock 0
                // with two resources give 45 min under a fixed rate and 75 min otherwise.
                if (U_RunRate == RateType.FixedHours || U_RunRate == RateType.FixedMinutes || U_RunRate == RateType.FixedSeconds)
                    U_TotalSeconds = U_QueueTotal + U_SetupTotal + U_RunTotal + U_StockTotal;
                else
                    U_TotalSeconds = U_QueueTotal + U_SetupTotal + TimeSpan.FromSeconds(U_RunTotal.TotalSeconds * U_NrOfResources) + U_StockTotal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region InitChild
        /// <summary>
        /// Joins the date part of U_SetupStartDate with the hour, minute and second of
        /// U_SetupStartTime, dropping milliseconds, then adds U_SetupTotal. For example, a start at
        /// 08:00 with a 1 h 30 min setup yields 09:30 on the same day.
        /// </summary>
        public string SetupEndTime
        {
            get
            {
                DateTime SetupStartTime =
                                                new DateTime(U_SetupStartDate.Year, U_SetupStartDate.Month, U_SetupStartDate.Day, U_SetupStartTime.Hour, U_SetupStartTime.Minute,
                                                             U_SetupStartTime.Second);
                DateTime result = SetupStartTime + U_SetupTotal;
                // If both start fields hold DateTime.MinValue and the total is zero, the sum
                // equals MinValue and an empty string is returned. A sum beyond DateTime.MaxValue
                // throws ArgumentOutOfRangeException before this check is reached.
                if (result == DateTime.MinValue || result == DateTime.MaxValue)
                    return string.Empty;
                // The format string comes from the configuration entry keyed by this row's Token,
                // and InvariantCulture keeps the output independent of the thread culture.
                return result.ToString(Configuration.ConfigurationHolder.Configuration[Token].DateTimeFomrat,
                         CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Follows the same pattern as SetupEndTime, using the stock start fields and U_StockTotal.
        /// </summary>
        public string StockEndTime
        {
            get
            {
                DateTime StockStartTime = new DateTime(U_StockStartDate.Year, U_StockStartDate.Month, U_StockStartDate.Day,
                                                        U_StockStartTime.Hour, U_StockStartTime.Minute, U_StockStartTime.Second);
                DateTime result = StockStartTime + U_StockTotal;
                if (result == DateTime.MinValue || result == DateTime.MaxValue)
                    return string.Empty;
                return result.ToString(Configuration.ConfigurationHolder.Configuration[Token].DateTimeFomrat,
                        CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Follows the same pattern as SetupEndTime, using the queue start fields and U_QueueTotal.
        /// </summary>
        public string QueueEndTime
        {
            get
            {
                DateTime QueueStartTime =
                                            new DateTime(U_QueueStartDate.Year, U_QueueStartDate.Month, U_QueueStartDate.Day,
                                                         U_QueueStartTime.Hour, U_QueueStartTime.Minute, U_QueueStartTime.Second);
                DateTime result = QueueStartTime + U_QueueTotal;
                if (result == DateTime.MinValue || result == DateTime.MaxValue)
                    return string.Empty;
                return result.ToString(Configuration.ConfigurationHolder.Configuration[Token].DateTimeFomrat,
                        CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Follows the same pattern as SetupEndTime, using the run start fields and U_RunTotal.
        /// </summary>
        public string RunEndTime
        {
            get
            {
                var RunStartTime =
                                            new DateTime(U_RunStartDate.Year, U_RunStartDate.Month, U_RunStartDate.Day,
                                                         U_RunStartTime.Hour, U_RunStartTime.Minute, U_RunStartTime.Second);
                DateTime result = RunStartTime + U_RunTotal;
                if (result == DateTime.MinValue || result == DateTime.MaxValue)
                    return string.Empty;
                return result.ToString(Configuration.ConfigurationHolder.Configuration[Token].DateTimeFomrat,
                       CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Returns the combined run start moment without adding any duration, formatted in the same
        /// way as the end times.
        /// </summary>
        public string RunTimeStartDateStartTime
        {
            get
            {
                var result = new DateTime(U_RunStartDate.Year, U_RunStartDate.Month, U_RunStartDate.Day, U_RunStartTime.Hour,
                                          U_RunStartTime.Minute, U_RunStartTime.Second);
                if (result == DateTime.MinValue || result == DateTime.MaxValue)
                    return string.Empty;
                return result.ToString(Configuration.ConfigurationHolder.Configuration[Token].DateTimeFomrat,
                       CultureInfo.InvariantCulture);
            }
        }

        public string SetupStartDateStartTime
        {
            get
            {
                var result = new DateTime(U_SetupStartDate.Year, U_SetupStartDate.Month, U_SetupStartDate.Day,
                                          U_SetupStartTime.Hour, U_SetupStartTime.Minute,
                                          U_SetupStartTime.Second);
                if (result == DateTime.MinValue || result == DateTime.MaxValue)
                    return string.Empty;
                return result.ToString(Configuration.ConfigurationHolder.Configuration[Token].DateTimeFomrat,
                        CultureInfo.InvariantCulture);
            }
        }

        public string QueueStartDateStartTime
        {
            get
            {
                var result = new DateTime(U_QueueStartDate.Year, U_QueueStartDate.Month, U_QueueStartDate.Day,
                                          U_QueueStartTime.Hour,
                                          U_QueueStartTime.Minute, U_QueueStartTime.Second);
                if (result == DateTime.MinValue || result == DateTime.MaxValue)
                    return string.Empty;
                return result.ToString(Configuration.ConfigurationHolder.Configuration[Token].DateTimeFomrat,
                        CultureInfo.InvariantCulture);
            }
        }

        public string StockStartDateStartTime
        {
            get
            {
                var result = new DateTime(U_StockStartDate.Year, U_StockStartDate.Month, U_StockStartDate.Day,
                                          U_StockStartTime.Hour,
                                          U_StockStartTime.Minute,
                                          U_StockStartTime.Second);
                if (result == DateTime.MinValue || result == DateTime.MaxValue)
                    return string.Empty;
                return result.ToString(Configuration.ConfigurationHolder.Configuration[Token].DateTimeFomrat,
                       CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// All three constructors only pass their arguments to ChildBeans and add no setup of their
        /// own; the handlers are attached in InitChild.
        /// </summary>
        public ManufacturingOrderRoutingOperationResources(bool master, IUDOBean bean)
                    : base(master, bean)
        {
        }

        public ManufacturingOrderRoutingOperationResources(bool master) : base(master)
        {
        }

        public ManufacturingOrderRoutingOperationResources(ChildBeans beans) : base(beans)
        {
        }

        /// <summary>
        /// Each call subscribes the handlers again, so calling this twice on one instance makes
        /// every change run its handler twice. Base initialization runs first, and the dynamic
        /// field dictionary is replaced with an empty one.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            List_DynamicFields = new Dictionary<string, string>();
            ValueChanged += ManufacturingOrderRoutingOperationResources_ValueChanged;
            ValueChanging += ManufacturingOrderRoutingOperationResources_ValueChanging;
        }

        /// <summary>
        /// Cancellation starts as false, and only the U_RscCode and U_MachineCode handlers can set
        /// it, so changes to any other property are never cancelled here.
        /// </summary>
        private void ManufacturingOrderRoutingOperationResources_ValueChanging(object sender, Core.Structures.PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_RscCode": ManufacturingOrderRoutingOperationResources_Before_U_RscCodeChanged(sender, eventArgs, out canel); break;
                case "U_MachineCode": ManufacturingOrderRoutingOperationResources_BeforeMachineCodeChanged(sender, eventArgs, out canel); break;
            }
        }

        /// <summary>
        /// Runs after a value is stored; only resource code and machine code changes trigger
        /// follow-up work.
        /// </summary>
        private void ManufacturingOrderRoutingOperationResources_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_RscCode": ManufacturingOrderRoutingOperationResources_U_RscCodeChanged(sender, eventArgs); break;
                case "U_MachineCode": ManufacturingOrderRoutingOperationResources_machineCodeChanged(); break;
            }
        }

        private void ManufacturingOrderRoutingOperationResources_machineCodeChanged()
        {
            // The cast uses as, so a BaseUdo that is not a ManufacturingOrder produces a null and
            // a NullReferenceException here. While the order is being filled from the UDO, no line
            // number lookup takes place.
            if ((this.BaseUdo as ManufacturingOrder).ChangingFromUdo)
            {
                return;
            }

            // An empty machine code leaves U_MachineLineNum as it was.
            if (!string.IsNullOrEmpty(this.U_MachineCode))
            {
                // MasterBean.CurrentValue is saved before the lookup and restored after it, so the
                // master bean's current value is the same after this handler as before it.
                var currentValue = MasterBean.CurrentValue;
                // A candidate must match this row's active flag and routing operation code, and
                // its resource code must equal this row's machine code. The first match wins, and
                // no match leaves U_MachineLineNum unchanged.
                var pfManufacturingOrderRoutingOperationResources = ((ManufacturingOrder)this.BaseUdo).RoutingOperationResources.FirstOrDefault(p => p.U_Active == this.U_Active && p.U_RtgOprCode == this.U_RtgOprCode && p.U_RscCode == this.U_MachineCode);
                if (pfManufacturingOrderRoutingOperationResources != null)
                {
                    this.U_MachineLineNum = pfManufacturingOrderRoutingOperationResources.U_LineNum;
                }
                MasterBean.CurrentValue = currentValue;
            }
        }

        #endregion InitChild

        /// <summary>
        /// A row counts as filled as soon as it has a non-empty resource code, whatever its other
        /// fields hold.
        /// </summary>
        [Log]
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_RscCode);
        }

        /// <summary>
        /// Only rows marked active with YesNoType.Yes can be cloned.
        /// </summary>
        internal override bool CanClone()
        {
            return U_Active == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes;
        }
    }
}
