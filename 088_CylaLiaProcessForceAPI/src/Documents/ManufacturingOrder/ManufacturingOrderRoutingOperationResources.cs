/*
 * Adapts one manufacturing order routing operation resource line, whose values live in a field
 * dictionary, to the scheduling task and timing interfaces. Most scheduling properties are thin
 * wrappers over stored U_ fields. Start and end times are split into date and time fields and
 * joined again through GetDate. Rate enums are translated in both directions by the paired
 * ChangeType overloads. Clone and Parent go through the owning order (MOR) to add sibling lines or
 * to find the routing operation this resource belongs to.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using Scheduling = CylaLia.ProcessForce.Scheduling;

    internal partial class ManufacturingOrderRoutingOperationResources : ChildBeans, IManufacturingOrderRoutingOperationResources, IUDOChildBean, IEnumerable<IManufacturingOrderRoutingOperationResources>, IResourceTask, IBaseTask, Scheduling.Settings.ITaskSettings, ICloneable, ITimes, ITimesBase
    {
        internal double IssuedQty;

        /// <summary>
        /// Composite format template: {0} fills U_BaseEntry and U_MORDocEntry, {1} the line number
        /// columns, {2} U_TimeType and {3} U_RscCode, all substituted as text. Each branch sums
        /// U_WorkingHours over rows whose U_targetEntry is null or 0. The outer isnull turns the
        /// result into 0 when neither branch matches, because SUM over no rows yields NULL.
        /// </summary>
        private const string CompleatedTimeQueue = @"with cte as
(
select Sum(isnull(U_WorkingHours,0)) [time] from [@CT_PF_OTR1] where U_BaseEntry={0} and isnull(U_targetEntry,0)=0  and U_BaseLineNum={1} and U_TimeType=N'{2}' and U_RscCode=N'{3}' 
union all

select Sum(isnull(U_WorkingHours,0)) [time] from [@CT_PF_ATR1] where U_MORDocEntry={0} and isnull(U_targetEntry,0)=0 and U_MORLineNum={1} and U_TimeType=N'{2}' and U_RscCode=N'{3}' 
)
select isnull(sum([time]),0) from cte";

        private Documents.BillOfMaterials.IBillOfMaterial bom;

        /// <summary>
        /// Takes the calendar day from date and only the hour and minute from time, so seconds and
        /// smaller units are dropped. For example, day D at midnight combined with a time of
        /// 14:37:52 gives day D at 14:37:00.
        /// </summary>
        private DateTime GetDate(DateTime date, DateTime time)
        {
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
        }

        public Scheduling.Informations.ITaskInformations Information { get; set; }

        public Scheduling.Task.TaskStatus Status
        {
            get
            {
                return _Status;
            }

            set
            {
                _Status = value;
            }
        }
        public DateTime OriginalMinStartTime { get; set; }
        /// <summary>
        /// Aliases ReceiptedQuantity, so the scheduler's view of work already done and the stored
        /// receipted quantity are the same value; setting one changes the other.
        /// </summary>
        public double AlreadyWorkedQuantity
        {
            get
            {
                return ReceiptedQuantity;
            }

            set
            {
                ReceiptedQuantity = value;
            }
        }

        public Scheduling.Task.TaskState TaskState { get; set; }
        /// <summary>
        /// Read from the owning order, so it changes when MOR changes and cannot be set per
        /// resource line.
        /// </summary>
        public int DocNumber { get { return MOR.DocNum; } }
        /// <summary>
        /// Aliases SetupStart, so assigning Start writes the setup start date and time fields and
        /// loses seconds on read-back.
        /// </summary>
        public DateTime Start
        {
            get
            {
                return SetupStart;
            }

            set
            {
                SetupStart = value;
            }
        }

        public DateTime Finish
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The getter returns the first routing operation of the same order whose U_RtgOprCode and
        /// U_OprCode both equal this line's values. It returns null when none matches or when the
        /// match does not implement IBaseTask.
        /// </summary>
        public IBaseTask Parent
        {
            get
            {
                var parent = MOR.RoutingOperations.FirstOrDefault<IManufacturingOrderRoutingOperations>(p => (p.U_RtgOprCode == this.U_RtgOprCode && p.U_OprCode == this.U_OprCode));
                if (parent == null)
                    return null;
                return parent as Scheduling.Task.IBaseTask;
            }

            // Only an IManufacturingOrderRoutingOperations value has its routing, operation and
            // routing-operation codes copied. Any other value, including null, leaves this line
            // unchanged.
            set
            {
                IManufacturingOrderRoutingOperations parent = value as IManufacturingOrderRoutingOperations;
                if (parent != null)
                {
                    U_RtgCode = parent.U_RtgCode;
                    U_OprCode = parent.U_OprCode;
                    U_RtgOprCode = parent.U_RtgOprCode;
                }
            }
        }

        public Guid ID { get; set; }
        public string ResourceCode
        {
            get
            {
                return U_RscCode;
            }

            set
            {
                U_RscCode = value;
            }
        }

        public Guid MachineID { get; set; }
        /// <summary>
        /// Stored as YesNoType; reading gives true only for YesNoType.Yes.
        /// </summary>
        public bool HasCycles
        {
            get
            {
                return U_HasCycles == YesNoType.Yes;
            }

            set
            {
                U_HasCycles = value ? YesNoType.Yes : YesNoType.No;
            }
        }

        public double CycleCapacity
        {
            get
            {
                return U_CycleCap;
            }

            set
            {
                U_CycleCap = value;
            }
        }

        public double RunTime
        {
            get
            {
                return U_RunTime;
            }

            set
            {
                U_RunTime = value;
            }
        }

        public double SetupTime
        {
            get
            {
                return U_SetupTime;
            }

            set
            {
                U_SetupTime = value;
            }
        }

        public double StockTime
        {
            get
            {
                return U_StockTime;
            }

            set
            {
                U_StockTime = value;
            }
        }

        public double QueueTime
        {
            get
            {
                return U_QueueTime;
            }

            set
            {
                U_QueueTime = value;
            }
        }
        /// <summary>
        /// A zero or negative value is stored as 0, so setting -5 and then reading returns 0.
        /// Positive values are stored unchanged.
        /// </summary>
        public double Quantity
        {
            get
            {
                return U_Qty;
            }

            set
            {
                if (value <= 0)
                {
                    U_Qty = 0;
                    return;
                }
                U_Qty = value;

            }
        }

        /// <summary>
        /// Maps the stored RateType to the scheduling RateType with the same member name. Any value
        /// without a case falls back to FixedHours. The overload below is its mirror, so a new rate
        /// member needs a case in both switches, or it silently becomes FixedHours.
        /// </summary>
        RateType ChangeType(Scheduling.Settings.RateType rate) { 
        switch (rate)
            {
                case Scheduling.Settings.RateType.FixedSeconds:
                    return RateType.FixedSeconds;
                case Scheduling.Settings.RateType.FixedMinutes:
                    return RateType.FixedMinutes;
                case Scheduling.Settings.RateType.FixedHours:
                    return RateType.FixedHours;
                case Scheduling.Settings.RateType.SecondsPerPiece:
                    return RateType.SecondsPerPiece;
                case Scheduling.Settings.RateType.MinutesPerPiece:
                    return RateType.MinutesPerPiece;
                case Scheduling.Settings.RateType.HoursPerPiece:
                    return RateType.HoursPerPiece;
                case Scheduling.Settings.RateType.PiecesPerSecond:
                    return RateType.PiecesPerSecond;
                case Scheduling.Settings.RateType.PiecesPerMinute:
                    return RateType.PiecesPerMinute;
                case Scheduling.Settings.RateType.PiecesPerHour:
                    return RateType.PiecesPerHour;
            }
            return RateType.FixedHours;
        }
        /// <summary>
        /// Inverse of the overload above, with the same FixedHours fallback for any value that has
        /// no case.
        /// </summary>
        Scheduling.Settings.RateType ChangeType(RateType rate)
        {
            switch (rate)
            {
                case  RateType.FixedSeconds:
                    return Scheduling.Settings.RateType.FixedSeconds;
                case  RateType.FixedMinutes:
                    return Scheduling.Settings.RateType.FixedMinutes;
                case  RateType.FixedHours:
                    return Scheduling.Settings.RateType.FixedHours;
                case  RateType.SecondsPerPiece:
                    return Scheduling.Settings.RateType.SecondsPerPiece;
                case  RateType.MinutesPerPiece:
            return Scheduling.Settings.RateType.MinutesPerPiece;
                case  RateType.HoursPerPiece:
            return Scheduling.Settings.RateType.HoursPerPiece;
                case  RateType.PiecesPerSecond:
            return Scheduling.Settings.RateType.PiecesPerSecond;
                case  RateType.PiecesPerMinute:
            return Scheduling.Settings.RateType.PiecesPerMinute;
                case  RateType.PiecesPerHour:
            return Scheduling.Settings.RateType.PiecesPerHour;
            }
            return Scheduling.Settings.RateType.FixedHours;
        }
        /// <summary>
        /// Translated through ChangeType on every get and set, so the stored field always holds the
        /// document's own RateType and never the scheduling one.
        /// </summary>
        public Scheduling.Settings.RateType RunRate
        {
            get
            {
                return ChangeType(U_RunRate);
            }

            set
            {
                U_RunRate = ChangeType(value);
            }
        }

        public Scheduling.Settings.RateType StockRate
        {
            get
            {
                return ChangeType(U_StockRate);
            }

            set
            {
                U_StockRate = ChangeType(value);
            }
        }

        public Scheduling.Settings.RateType QueueRate
        {
            get
            {
                return ChangeType(U_QueueRate);
            }

            set
            {
                U_QueueRate = ChangeType(value);
            }
        }

        public Scheduling.Settings.RateType SetupRate
        {
            get
            {
                return ChangeType(U_SetupRate);
            }

            set
            {
                U_SetupRate = ChangeType(value);
            }
        }

        public int NrOfResources
        {
            get
            {
                return U_NrOfResources;
            }

            set
            {
                U_NrOfResources = value;
            }
        }

        /// <summary>
        /// The setter writes the whole DateTime into both the date field and the time field. The
        /// getter rebuilds it from the date part of one and the hour and minute of the other.
        /// Setting 10:15:42 therefore reads back as 10:15:00. The setup, run and stock start and
        /// end properties below follow the same pattern.
        /// </summary>
        public DateTime QueueStart
        {
            get
            {
                return GetDate(U_QueueStartDate, U_QueueStartTime);
            }

            set
            {
                U_QueueStartTime = value;
                U_QueueStartDate = value;
            }
        }

        public DateTime QueueEnd
        {
            get
            {
                return  GetDate(U_QueueEndDate, U_QueueEndTime);
            }

            set
            {
                U_QueueEndTime = value;
                U_QueueEndDate = value;
            }
        }

        /// <summary>
        /// Unlike the other phases, changeover start and end are plain in-memory properties with no
        /// stored date or time fields behind them.
        /// </summary>
        public DateTime ChangeOverStart { get; set; }
        public DateTime ChangeOverEnd { get; set; }

        public DateTime SetupStart
        {
            get
            {
                return GetDate(U_SetupStartDate, U_SetupStartTime);
            }

            set
            {
                U_SetupStartTime = value;
                U_SetupStartDate = value;
            }
        }

        public DateTime SetupEnd
        {
            get
            {
                return GetDate(U_SetupEndDate, U_SetupEndTime);
            }

            set
            {
                U_SetupEndTime = value;
                U_SetupEndDate = value;
            }
        }

        public DateTime RunStart
        {
            get
            {
                return GetDate(U_RunStartDate, U_RunStartTime);
            }

            set
            {
                U_RunStartTime = value;
                U_RunStartDate = value;
            }
        }

        public DateTime RunEnd
        {

            get
            {
                return GetDate(U_RunEndDate, U_RunEndTime);

            }

            set
            {
                U_RunEndTime = value;
                U_RunEndDate = value;
            }
        }

        public DateTime StockStart
        {
            get
            {
                return GetDate(U_StockStartDate, U_StockStartTime);

            }

            set
            {
                U_StockStartTime = value;
                U_StockStartDate = value;
            }
        }

        public DateTime StockEnd
        {
            get
            {
                return GetDate(U_StockEndDate, U_StockEndTime);
            }

            set
            {
                U_StockEndTime = value;
                U_StockEndDate = value;
            }
        }

        /// <summary>
        /// Computed from the minute-truncated start and end, so seconds never appear. The result is
        /// negative if the end lies before the start. A start of 08:00 and an end of 09:30 give
        /// 01:30.
        /// </summary>
        public TimeSpan QueueDuration
        {
            get
            {
                return QueueEnd - QueueStart;
            }
        }

        /// <summary>
        /// Uses the in-memory changeover values, so it is zero until both have been assigned on
        /// this instance.
        /// </summary>
        public TimeSpan ChangeOverDuration
        {
            get
            {
                return ChangeOverEnd - ChangeOverStart;
            }
        }

        public TimeSpan SetupDuration
        {
            get
            {
                return SetupEnd - SetupStart;
            }
        }

        public TimeSpan RunDuration
        {
            get
            {
                return RunEnd - RunStart;
            }
        }

        public TimeSpan StockDuration
        {
            get
            {
                return StockEnd - StockStart;
            }
        }

        /// <summary>
        /// U_RunTotal is held as a TimeSpan and passed through unchanged. The setup, stock and
        /// queue effort properties map their totals the same way.
        /// </summary>
        public TimeSpan RunEffort
        {
            get
            {
                return U_RunTotal;
            }

            set
            {
                U_RunTotal = value;
            }
        }

        public TimeSpan SetupEffort
        {
            get
            {
                return U_SetupTotal;
            }

            set
            {
                U_SetupTotal = value;
            }
        }

        /// <summary>
        /// Kept only in memory, like ChangeOverStart and ChangeOverEnd.
        /// </summary>
        public TimeSpan ChangeOverEffort { get; set; }

        public TimeSpan StockEffort
        {
            get
            {
                return U_StockTotal;
            }

            set
            {
                U_StockTotal = value;
            }
        }

        public TimeSpan QueueEffort
        {
            get
            {
                return U_QueueTotal;
            }

            set
            {
                U_QueueTotal = value;
            }
        }

        /// <summary>
        /// Adds a new line to the order's resource collection and then uses the collection object
        /// itself, cast to this class, as the new line. It copies the routing-operation and
        /// operation codes and sets U_RscCode. It then copies every field that is not UDS, not
        /// system and not listed in OmmitedColumnsInCopy, all without validation. Finally it resets
        /// all times to BaseTimes.ZERO, so the copy starts unscheduled.
        /// </summary>
        object ICloneable.Clone()
        {
            MOR.RoutingOperationResources.Add();
            ManufacturingOrderRoutingOperationResources newMORTR = MOR.RoutingOperationResources as ManufacturingOrderRoutingOperationResources;
            newMORTR.U_RtgOprCode = this.U_RtgOprCode;
            newMORTR.U_OprCode = this.U_OprCode;
            newMORTR.FieldDictionary["U_RscCode"].SetValueWithoutValidation(this.U_RscCode);
            foreach (var item in FieldDictionary.Values.Where(p => !p.FieldInformation.IsUDS && !p.FieldInformation.IsSystem && !OmmitedColumnsInCopy.Contains(p.Name))) { newMORTR.FieldDictionary[item.Name].SetValueWithoutValidation(item.Value); }
            ITimes times = newMORTR;
            BaseTimes.CopyTimes(BaseTimes.ZERO, ref times);
            return newMORTR;
        }

        /// <summary>
        /// Returns this instance itself, so any changes made through the returned ITimes alter this
        /// line.
        /// </summary>
        public ITimes GetInfoClass()
        {
            return this;
        }

        /// <summary>
        /// Copies this line's base times into the target through BaseTimes.CopyBaseTimes. Because
        /// the reference is passed by ref to a local parameter, the caller's own variable is not
        /// rebound.
        /// </summary>
        public void CopyTo(ITimesBase to)
        {
            BaseTimes.CopyBaseTimes(this, ref to);
        }

        /// <summary>
        /// These identifiers are read straight from the field dictionary and have no setters here.
        /// </summary>
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } }
        public int VisOrder { get { return FieldDictionary["VisOrder"].Value; } }

        public string Object { get { return FieldDictionary["Object"].Value; } }
        /// <summary>
        /// Read and written through the field dictionary entry of the same name.
        /// </summary>
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        
        [KeyProperty("U_ItemCode")]
        public string U_MorCode { get { return FieldDictionary["U_MorCode"].Value; } }

        [KeyProperty("U_Revision")]
        public string U_RevCode { get { return FieldDictionary["U_RevCode"].Value; } }

        /// <summary>
        /// Unlike the two key properties above it, the machine code can also be written, directly
        /// through its field dictionary entry.
        /// </summary>
        public string U_MachineCode { get { return FieldDictionary["U_MachineCode"].Value; } set { FieldDictionary["U_MachineCode"].Value = value; } }
    }
}
