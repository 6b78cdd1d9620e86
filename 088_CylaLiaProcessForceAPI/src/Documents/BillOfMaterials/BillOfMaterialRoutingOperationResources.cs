/*
 * Represents one resource line of a bill of materials routing, and maps its stored columns onto
 * the scheduling task interfaces so the same row works both as a document line and as a
 * schedulable resource task. The scheduling-facing properties forward to the U_ columns,
 * converting rate enums in both directions and fixed rates into hours, while schedule dates and
 * efforts are kept only in memory. After InitChild attaches the change handlers, a change to
 * U_RscCode first checks the routing keys and duplicates and removes the old line's property rows.
 * It then renumbers the line, copies defaults, UDFs and properties from the chosen resource
 * master, and repoints tool rows that named the old machine. Both handlers share the parent
 * document's ChangingFromUdo flag, which is raised during this internal rewrite so nested field
 * writes skip validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.Scheduling.Informations;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using static CylaLia.ProcessForce.API.Documents.BillOfMaterials.BillOfMaterial;
using PostSharp.Patterns.Diagnostics;
using ITimesBase = CylaLia.ProcessForce.Scheduling.Task.ITimesBase;


namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    using Scheduling = CylaLia.ProcessForce.Scheduling;

    /// <summary>
    /// The stored columns are read and written through FieldDictionary by column name, so the U_
    /// properties at the end of the class reflect whatever line that dictionary currently holds.
    /// </summary>
    [Log]
    internal class BillOfMaterialRoutingOperationResources : ChildBeans, IBillOfMaterialRoutingOperationResources, IResourceTask
    {
        #region ITask fields
        /// <summary>
        /// Scheduling information attached to this task; Clean sets it back to null.
        /// </summary>
        public CylaLia.ProcessForce.Scheduling.Informations.ITaskInformations Information { get; set; }

        /// <summary>
        /// In-memory scheduling state only; it is not backed by a FieldDictionary column.
        /// </summary>
        public double AlreadyWorkedQuantity { get; set; }

        public CylaLia.ProcessForce.Scheduling.Task.TaskState TaskState { get; set; }

        #region IBaseTask

        /// <summary>
        /// Both document identifiers are fixed at 1 for every resource line, so they cannot tell
        /// one line from another.
        /// </summary>
        public int DocNumber => 1;

        public int DocEntry => 1;

        /// <summary>
        /// Start has no storage of its own: reading or writing it reads or writes SetupStart, so
        /// the task starts where setup starts.
        /// </summary>
        public DateTime Start
        {
            get { return SetupStart; }
            set { SetupStart = value; }
        }

        public DateTime Finish
        {
            get;
            set;
        }

        /// <summary>
        /// The parent is looked up on each read by matching all three routing keys (U_RtgCode,
        /// U_RtgOprCode, U_OprCode) against the owning BOM's RoutingOperations, and null is
        /// returned when no operation matches.
        /// </summary>
        public Scheduling.Task.IBaseTask Parent
        {
            get
            {
                // BaseUdo is cast to BillOfMaterial here, so this getter only works while the row
                // belongs to a BillOfMaterial document.
                var bomOrder = (BaseUdo as BillOfMaterial).RoutingOperations.FirstOrDefault(p => p.U_RtgCode == U_RtgCode && p.U_RtgOprCode == U_RtgOprCode
                                                                                                && p.U_OprCode == U_OprCode);
                if (bomOrder == null)
                    return null;
                return bomOrder as CylaLia.ProcessForce.Scheduling.Task.IBaseTask;
            }
            // Setting a parent only copies its three routing keys onto this row; a value that is
            // not an IBillOfMaterialRoutingOperations, including null, leaves the keys unchanged.
            set
            {
                var parent = value as IBillOfMaterialRoutingOperations;
                if (parent != null)
                {
                    U_RtgCode = parent.U_RtgCode;
                    U_OprCode = parent.U_OprCode;
                    U_RtgOprCode = parent.U_RtgOprCode;
                }
            }
        }

        #endregion

        /// <summary>
        /// Scheduling identity held only in memory, separate from the stored LineId and
        /// U_RtgOprRscCode columns.
        /// </summary>
        public Guid ID
        {
            get;
            set;
        }

        #endregion

        #region IResourceTask
        /// <summary>
        /// The IResourceTask members in this region are views over the stored U_ columns, so any
        /// change made through them is written straight into the row.
        /// </summary>
        public String ResourceCode
        {
            get { return U_RscCode; }
            set { U_RscCode = value; }
        }

        /// <summary>
        /// Kept in memory only; the stored machine reference for tool rows is U_MachineCode, which
        /// this property does not touch.
        /// </summary>
        public Guid MachineID
        {
            get;
            set;
        }

        /// <summary>
        /// Converts between the stored Yes/No column and a bool: only YesNoType.Yes reads as true,
        /// and writing false stores No.
        /// </summary>
        public Boolean HasCycles
        {
            get { return U_HasCycles == Enumerators.YesNoType.Yes; }
            set { U_HasCycles = value ? Enumerators.YesNoType.Yes : Enumerators.YesNoType.No; }
        }

        public double CycleCapacity
        {
            get { return U_CycleCap; }
            set { U_CycleCap = value; }
        }

        public double RunTime
        {
            get { return U_RunTime; }
            set { U_RunTime = value; }
        }

        public double SetupTime
        {
            get { return U_SetupTime; }
            set { U_SetupTime = value; }
        }

        public double StockTime
        {
            get { return U_StockTime; }
            set { U_StockTime = value; }
        }

        public double QueueTime
        {
            get { return U_QueueTime; }
            set { U_QueueTime = value; }
        }

        /// <summary>
        /// Plain in-memory quantity for scheduling, not persisted with the row.
        /// </summary>
        public double Quantity
        {
            get;
            set;
        }

        /// <summary>
        /// Maps the scheduling rate enum to the API enum member of the same name; any value outside
        /// the nine listed cases comes back as FixedHours and does not fail.
        /// </summary>
        private API.Enumerators.RateType ChangeType(Scheduling.Settings.RateType rate)
        {
            switch (rate)
            {
                case Scheduling.Settings.RateType.FixedSeconds:
                    {
                        return API.Enumerators.RateType.FixedSeconds;
                    }
                case Scheduling.Settings.RateType.FixedMinutes:
                    {
                        return API.Enumerators.RateType.FixedMinutes;
                    }
                case Scheduling.Settings.RateType.FixedHours:
                    {
                        return API.Enumerators.RateType.FixedHours;
                    }
                case Scheduling.Settings.RateType.SecondsPerPiece:
                    {
                        return API.Enumerators.RateType.SecondsPerPiece;
                    }
                case Scheduling.Settings.RateType.MinutesPerPiece:
                    {
                        return API.Enumerators.RateType.MinutesPerPiece;
                    }
                case Scheduling.Settings.RateType.HoursPerPiece:
                    {
                        return API.Enumerators.RateType.HoursPerPiece;
                    }
                case Scheduling.Settings.RateType.PiecesPerSecond:
                    {
                        return API.Enumerators.RateType.PiecesPerSecond;
                    }
                case Scheduling.Settings.RateType.PiecesPerMinute:
                    {
                        return API.Enumerators.RateType.PiecesPerMinute;
                    }
                case Scheduling.Settings.RateType.PiecesPerHour:
                    {
                        return API.Enumerators.RateType.PiecesPerHour;
                    }
                // Unmatched values fall back to FixedHours.
                default:
                    {
                        return API.Enumerators.RateType.FixedHours;
                    }
            }
        }

        /// <summary>
        /// Reverse of the mapping above, with the same FixedHours fallback for values that are not
        /// matched, so a round trip keeps each of the nine named rates.
        /// </summary>
        private Scheduling.Settings.RateType ChangeType(API.Enumerators.RateType rate)
        {
            switch (rate)
            {
                case API.Enumerators.RateType.FixedSeconds:
                    {
                        return Scheduling.Settings.RateType.FixedSeconds;
                    }
                case API.Enumerators.RateType.FixedMinutes:
                    {
                        return Scheduling.Settings.RateType.FixedMinutes;
                    }
                case API.Enumerators.RateType.FixedHours:
                    {
                        return Scheduling.Settings.RateType.FixedHours;
                    }
                case API.Enumerators.RateType.SecondsPerPiece:
                    {
                        return Scheduling.Settings.RateType.SecondsPerPiece;
                    }
                case API.Enumerators.RateType.MinutesPerPiece:
                    {
                        return Scheduling.Settings.RateType.MinutesPerPiece;
                    }
                case API.Enumerators.RateType.HoursPerPiece:
                    {
                        return Scheduling.Settings.RateType.HoursPerPiece;
                    }
                case API.Enumerators.RateType.PiecesPerSecond:
                    {
                        return Scheduling.Settings.RateType.PiecesPerSecond;
                    }
                case API.Enumerators.RateType.PiecesPerMinute:
                    {
                        return Scheduling.Settings.RateType.PiecesPerMinute;
                    }
                case API.Enumerators.RateType.PiecesPerHour:
                    {
                        return Scheduling.Settings.RateType.PiecesPerHour;
                    }
                default:
                    {
                        return Scheduling.Settings.RateType.FixedHours;
                    }
            }
        }

        /// <summary>
        /// The four rate properties convert on every access, so the stored column always holds the
        /// API enum and callers only ever see the scheduling enum.
        /// </summary>
        public Scheduling.Settings.RateType RunRate
        {
            get { return ChangeType(U_RunRate); }
            set { U_RunRate = ChangeType(value); }
        }

        public Scheduling.Settings.RateType StockRate
        {
            get { return ChangeType(U_StockRate); }
            set { U_StockRate = ChangeType(value); }
        }

        public Scheduling.Settings.RateType QueueRate
        {
            get { return ChangeType(U_QueueRate); }
            set { U_QueueRate = ChangeType(value); }
        }

        public Scheduling.Settings.RateType SetupRate
        {
            get { return ChangeType(U_SetupRate); }
            set { U_SetupRate = ChangeType(value); }
        }

        /// <summary>
        /// Forwards to U_NrOfResources, which OnU_RscCodeChanged fills from the resource master's
        /// U_ResourceCount.
        /// </summary>
        public int NrOfResources { get { return U_NrOfResources; } set { U_NrOfResources = value; } }

        #endregion

        #region IResourceNonReusable
        /// <summary>
        /// The start and end pairs from here down are in-memory scheduling results; the Duration
        /// properties below subtract them, and the stored U_*Total columns are separate.
        /// </summary>
        public DateTime QueueStart
        {
            get;
            set;
        }

        public DateTime QueueEnd
        {
            get;
            set;
        }

        public DateTime ChangeOverStart
        {
            get;
            set;
        }

        public DateTime ChangeOverEnd
        {
            get;
            set;
        }

        /// <summary>
        /// SetupStart is also the backing value of Start.
        /// </summary>
        public DateTime SetupStart
        {
            get;
            set;
        }

        public DateTime SetupEnd
        {
            get;
            set;
        }

        #endregion

        #region IResourceReusable
        public DateTime RunStart
        {
            get;
            set;
        }

        public DateTime RunEnd
        {
            get;
            set;
        }

        #endregion

        #region IResourceNonReusable
        public DateTime StockStart
        {
            get;
            set;
        }

        public DateTime StockEnd
        {
            get;
            set;
        }
        #endregion

        #region Columns

        /// <summary>
        /// Each duration is End minus Start. It is zero when both are left at their default, and
        /// negative when End is set earlier than Start.
        /// </summary>
        public TimeSpan QueueDuration
        {
            get { return QueueEnd - QueueStart; }
        }

        public TimeSpan ChangeOverDuration
        {
            get { return ChangeOverEnd - ChangeOverStart; }
        }

        public TimeSpan SetupDuration
        {
            get { return SetupEnd - SetupStart; }
        }

        public TimeSpan RunDuration
        {
            get { return RunEnd - RunStart; }
        }

        public TimeSpan StockDuration
        {
            get { return StockEnd - StockStart; }
        }

        #endregion

        #region IMachineTask

        /// <summary>
        /// Effort values are plain in-memory TimeSpans that the scheduler sets, independent of the
        /// Duration properties computed from the dates.
        /// </summary>
        public TimeSpan RunEffort
        {
            get;
            set;
        }

        public TimeSpan SetupEffort
        {
            get;
            set;
        }

        public TimeSpan ChangeOverEffort
        {
            get;
            set;
        }

        public TimeSpan StockEffort
        {
            get;
            set;
        }

        public TimeSpan QueueEffort
        {
            get;
            set;
        }

        object ICloneable.Clone()
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #region ITaskSettings
        /// <summary>
        /// Converts the queue time into hours for the three fixed rates only: FixedMinutes 90 gives
        /// 1.5 and FixedSeconds 5400 gives 5400 / 3600 = 1.5. Per-piece and per-second-of-output
        /// rates return 0, so the value cannot be used as a time for those rows.
        /// </summary>
        public double DS_QueueTimeInHours
        {
            get
            {
                // Switches on the stored API enum directly, not on the converted QueueRate
                // property.
                switch (U_QueueRate)
                {
                    case Enumerators.RateType.FixedHours:
                        {
                            return U_QueueTime;
                        }
                    case Enumerators.RateType.FixedMinutes:
                        {
                            return U_QueueTime / 60.0;
                        }
                    case Enumerators.RateType.FixedSeconds:
                        {
                            return U_QueueTime / (60.0 * 60);
                        }
                    // Rates given per piece or pieces per time unit have no fixed length without a
                    // quantity, so they report 0 hours.
                    default:
                        {
                            return 0;
                        }
                }
            }
        }

        /// <summary>
        /// Same conversion as DS_QueueTimeInHours, for run time: FixedHours 2 gives 2, FixedMinutes
        /// 30 gives 0.5, and any per-piece rate gives 0.
        /// </summary>
        public double DS_RunTimeInHours
        {
            get
            {
                switch (U_RunRate)
                {
                    case Enumerators.RateType.FixedHours:
                        {
                            return U_RunTime;
                        }
                    case Enumerators.RateType.FixedMinutes:
                        {
                            return U_RunTime / 60.0;
                        }
                    case Enumerators.RateType.FixedSeconds:
                        {
                            return U_RunTime / (60.0 * 60);
                        }
                    default:
                        {
                            return 0;
                        }
                }
            }
        }

        /// <summary>
        /// Same conversion for setup time. For example, FixedSeconds 1800 gives 1800 / 3600 = 0.5
        /// hours.
        /// </summary>
        public double DS_SetupTimeInHours
        {
            get
            {
                switch (U_SetupRate)
                {
                    case Enumerators.RateType.FixedHours:
                        {
                            return U_SetupTime;
                        }
                    case Enumerators.RateType.FixedMinutes:
                        {
                            return U_SetupTime / 60.0;
                        }
                    case Enumerators.RateType.FixedSeconds:
                        {
                            return U_SetupTime / (60.0 * 60);
                        }
                    default:
                        {
                            return 0;
                        }
                }
            }
        }

        /// <summary>
        /// Same conversion for stock time, again returning 0 for every rate that is not fixed.
        /// </summary>
        public double DS_StockTimeInHours
        {
            get
            {
                switch (U_StockRate)
                {
                    case Enumerators.RateType.FixedHours:
                        {
                            return U_StockTime;
                        }
                    case Enumerators.RateType.FixedMinutes:
                        {
                            return U_StockTime / 60.0;
                        }
                    case Enumerators.RateType.FixedSeconds:
                        {
                            return U_StockTime / (60.0 * 60);
                        }
                    default:
                        {
                            return 0;
                        }
                }
            }
        }

        #endregion

        private string[] OmmitedColumnsInCopy = new[]
                                                {
                                                    "U_LineNum",
                                                    "U_RtgCode",
                                                    "U_OprCode",
                                                    "U_RtgOprCode",
                                                    "U_RtgOprRscCode",
                                                    "U_BaseRscLine",
                                                    "U_MorCode",
                                                    "U_RscCode"
                                                };

        /// <summary>
        /// Holds the previous resource code between the two U_RscCode handlers.
        /// OnBefore_U_RscCodeChanged sets it only when the row being replaced is a machine that
        /// tool rows reference, and OnU_RscCodeChanged reads it and clears it.
        /// </summary>
        private string oldResourceCode = string.Empty;

        /// <summary>
        /// Enumerates the lines of this child collection through ChildBeansEnum, which is what the
        /// LINQ Count and Where calls over RoutingOperationResources iterate.
        /// </summary>
        public IEnumerator<IBillOfMaterialRoutingOperationResources> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialRoutingOperationResources>(this);
        }
        /// <summary>
        /// New rows start in the Opened scheduling state.
        /// </summary>
        public CylaLia.ProcessForce.Scheduling.Task.TaskStatus Status { get; set; } = Scheduling.Task.TaskStatus.Opened;

        /// <summary>
        /// The non-generic enumerator delegates to the typed one, so both walk the same lines.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gets this task as an <c>ITimes</c> instance.
        /// </summary>
        /// <returns>This instance as <c>ITimes</c>.</returns>
        public ITimes GetInfoClass()
        {
            return this;
        }

        /// <summary>
        /// Copies all the time properties to another instance.
        /// </summary>
        /// <param name="to">Destination.</param>
        public void CopyTo(CylaLia.ProcessForce.Scheduling.Task.ITimesBase to)
        {
            // The target is passed by reference to BaseTimes.CopyBaseTimes, which does the actual
            // copy of the time properties.
            BaseTimes.CopyBaseTimes(this, ref to);
        }

        /// <summary>
        /// All three constructors only pass through to ChildBeans; the change handlers are not
        /// attached until InitChild runs.
        /// </summary>
        public BillOfMaterialRoutingOperationResources(bool master, IUDOBean bean) : base(master, bean) { }

        public BillOfMaterialRoutingOperationResources(bool master) : base(master) { }

        public BillOfMaterialRoutingOperationResources(ChildBeans beans) : base(beans) { }

        /// <summary>
        /// Runs the base initialisation before subscribing, then attaches the change handlers, so
        /// field validation and the resource copy only take effect after this call.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            this.ValueChanged += BillOfMaterialRoutingOperationResources_ValueChanged;
            this.ValueChanging += BillOfMaterialRoutingOperationResources_ValueChanging;
        }

        #region Validation

        /// <summary>
        /// Routes pre-change events by column name. Only U_RscCode and U_MachineCode are checked,
        /// and every other column passes with cancel left false.
        /// </summary>
        private void BillOfMaterialRoutingOperationResources_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_RscCode": OnBefore_U_RscCodeChanged(sender, eventArgs, out canel); break;
                case "U_MachineCode": OnBeforeMachineCodeChanged(sender, eventArgs, out canel); break;
            }
        }

        /// <summary>
        /// Routes post-change events; only a completed U_RscCode change triggers follow-up work.
        /// </summary>
        private void BillOfMaterialRoutingOperationResources_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_RscCode": OnU_RscCodeChanged(sender, eventArgs); break;
            }
        }

        /// <summary>
        /// Validates a new U_MachineCode. Skipped during internal rewrites, and an empty value is
        /// always accepted, so a machine reference can be cleared. Otherwise the row must be a
        /// Tool, the new code must name a Machine resource, and exactly one resource line in the
        /// same routing and routing operation must carry that code.
        /// </summary>
        private void OnBeforeMachineCodeChanged(object newValue, PropertyChangingEventArgs e, out bool cancel)
        {
            cancel = false;
            // ChangingFromUdo is true while OnU_RscCodeChanged rewrites the row, which itself
            // writes U_MachineCode; returning here keeps those writes from being rejected.
            if (((BillOfMaterial)BaseUdo).ChangingFromUdo)
                return;

            if (string.IsNullOrEmpty(e.NewValue as string))
                return;

            // Only tool rows may point at a machine; on any other resource type the column is
            // treated as read-only and the change throws.
            if (U_RscType != ResourceType.Tool)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Routing_MachineCodeIsReadOnly"), "Operation");

            // GetResourceType looks the new code up with the row's Token, and anything that is not
            // a Machine is rejected.
            var token = Token;
            if (Tools.ItemUtils.Technology.GetResourceType(token, (string)e.NewValue) != ResourceType.Machine)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Operation_MachineCodeMustBeMachine"), "Operation");

            // The count must be exactly 1, so the named machine has to appear as a resource of
            // this same routing operation. If it is missing, the change fails, and more than one
            // matching line fails as well.
            if (((BillOfMaterial)BaseUdo).RoutingOperationResources.Count(p => p.U_RscCode == (string)e.NewValue && p.U_RtgOprCode == U_RtgOprCode && p.U_RtgCode == U_RtgCode) != 1)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MachineCodeNotFound"), "Operation");
        }

        /// <summary>
        /// Returns the highest U_RtgOprRscCode among resource lines that share the routing code,
        /// operation code and routing operation number. For example, lines with codes 1, 2 and 4
        /// give 4, and the caller then assigns 5.
        /// </summary>
        private int GetMaxRtgOprRscCode(String rtg, String opr, int rtgopr)
        {
            var bom = (IBillOfMaterial)BaseUdo;
            var toSum = new List<int>();
            // Walks the collection by moving its current line, so the caller's position is lost
            // and must be restored afterwards, as OnU_RscCodeChanged does.
            for (int i = 0; i < bom.RoutingOperationResources.Count; i++)
            {
                bom.RoutingOperationResources.SetCurrentLine(i);
                if (bom.RoutingOperationResources.U_RtgCode == rtg &&
                    bom.RoutingOperationResources.U_OprCode == opr &&
                    rtgopr == bom.RoutingOperationResources.U_RtgOprCode)
                {
                    toSum.Add(bom.RoutingOperationResources.U_RtgOprRscCode);
                }
            }
            // Max throws on an empty list. The caller relies on the line being edited matching its
            // own three keys, so the list is not empty.
            return toSum.Max();
        }

        /// <summary>
        /// Runs before U_RscCode changes; at this point U_RscCode still holds the old code and
        /// e.NewValue the new one. It enforces the prerequisites and the uniqueness rule, remembers
        /// a referenced machine code, and removes the property rows tied to this resource line.
        /// </summary>
        private void OnBefore_U_RscCodeChanged(object newValue, PropertyChangingEventArgs e, out bool cancel)
        {
            cancel = false;
            // Internal rewrites skip every check, including the property deletion below.
            if (((BillOfMaterial)BaseUdo).ChangingFromUdo)
                return;

            // The three routing keys must be filled first: cancel is set and an exception is
            // thrown, so the resource code cannot be entered on a line with no routing position.
            if (String.IsNullOrEmpty(U_RtgCode))
            {
                cancel = true;
                throw new UDOException("Please fill U_RtgCode first !!!", "BOM");
            }
            if (String.IsNullOrEmpty(U_OprCode))
            {
                cancel = true;
                throw new UDOException("Please fill U_OprCode first !!!", "BOM");
            }
            if (U_RtgOprCode == 0)
            {
                cancel = true;
                throw new UDOException("Please fill U_RtgOprCode first !!!", "BOM");
            }
            IBillOfMaterial billOfMaterial = (IBillOfMaterial)BaseUdo;
            // A resource code may appear only once per routing and routing operation. Any existing
            // line there with the new code, even one with a different U_OprCode, blocks the
            // change.
            if (billOfMaterial.RoutingOperationResources.Count(p => p.U_RtgCode == U_RtgCode && p.U_RtgOprCode == U_RtgOprCode && (string)p.U_RscCode == (string)e.NewValue) > 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Routing_ResourceExists"), "Routing");
            }
            // Applies only when the row being replaced is currently a machine, because tool rows
            // may reference it through U_MachineCode.
            if (U_RscType == ResourceType.Machine && !String.IsNullOrEmpty(U_RscCode))
            {
                // Counts tool rows in the same routing operation whose U_MachineCode points at the
                // old code.
                var rowWithMachine = billOfMaterial.RoutingOperationResources.Count(p => p.U_MachineCode == U_RscCode && p.U_RtgOprCode == U_RtgOprCode && p.U_RtgCode == U_RtgCode);
                if (rowWithMachine > 0)
                {
                    // When such rows exist, the replacement must also be a Machine; otherwise
                    // those tool rows would reference a non-machine, and the change throws.
                    var token = Token;
                    if (Tools.ItemUtils.Technology.GetResourceType(token, (string)e.NewValue) != ResourceType.Machine)
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceRelatedTool"), "Routing");
                }
                // The old code is saved so OnU_RscCodeChanged can repoint those tool rows to the
                // new code once the change is done.
                if (rowWithMachine > 0)
                {
                    oldResourceCode = U_RscCode;
                }
            }
            // delete properites related to row
            var rowsToDelete = new List<int>();
            // Collects the indexes of property rows keyed to this resource line by operation,
            // routing, routing operation and U_RtOpRscCode, because the new resource brings its
            // own properties.
            for (int i = 0; i < billOfMaterial.RoutingsOperationResourceProperties.Count; ++i)
            {
                billOfMaterial.RoutingsOperationResourceProperties.SetCurrentLine(i);
                if (billOfMaterial.RoutingsOperationResourceProperties.U_OprCode == U_OprCode && billOfMaterial.RoutingsOperationResourceProperties.U_RtgCode == U_RtgCode && billOfMaterial.RoutingsOperationResourceProperties.U_RtgOprCode == U_RtgOprCode && billOfMaterial.RoutingsOperationResourceProperties.U_RtOpRscCode == U_RtgOprRscCode)
                {
                    // delete prop
                    rowsToDelete.Add(i);
                }
            }
            // Deleting from the highest index down keeps the remaining indexes valid. With matches
            // at 1 and 3, removing 3 first leaves 1 in place, whereas removing 1 first would shift
            // the old row 3 to 2.
            rowsToDelete.Reverse();
            foreach (var row in rowsToDelete)
            {
                billOfMaterial.RoutingsOperationResourceProperties.DelRowAtPos(row);
            }


        }

        /// <summary>
        /// Runs after U_RscCode has changed. It assigns the next resource line number, loads the
        /// resource master, copies its defaults, UDFs and property rows into the BOM, and repoints
        /// tool rows from the saved old machine code to the new one.
        /// </summary>
        private void OnU_RscCodeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (((BillOfMaterial)BaseUdo).ChangingFromUdo)
                return;
            // The saved code is taken and cleared at once, so a value from this change cannot
            // carry over into a later change that does not set it.
            var rewriteOldResourceCode = oldResourceCode;
            oldResourceCode = String.Empty;
            // The flag is raised for the whole rewrite so the field writes below skip the
            // pre-change checks, and the finally block lowers it and restores the current line
            // even if the resource load or a copy throws.
            try
            {
                ((BillOfMaterial)BaseUdo).ChangingFromUdo = true;
                // GetMaxRtgOprRscCode moves the collection's current line, so the position is
                // saved first and restored right after the scan, so the following writes go to the
                // line that was current when the handler started.
                var currentPos = CurrentPos;
                var maxRtgOprRscCode = GetMaxRtgOprRscCode(U_RtgCode, U_OprCode, U_RtgOprCode);
                ((BillOfMaterial)BaseUdo).RoutingOperationResources.SetCurrentLine(currentPos);
                // Renumbers the line one past the highest number in its routing operation, which
                // also counts this line's own previous number.
                U_RtgOprRscCode = maxRtgOprRscCode + 1;
                BillOfMaterial billOfMaterial = (BillOfMaterial)BaseUdo;

                // The resource is requested from the document's Store under the name IResource and
                // the new code. The delegate creates a Resource document and loads it by code, and
                // a non-zero result from GetByRscCode makes it return null.
                var newResource = billOfMaterial.Store.Get<IResource>(
                    "IResource",
                    U_RscCode,
                    delegate (String name, String key, String token)
                    {
                        var resource = UdoFactoryClass.CreateDocument(token, ObjectTypes.Resource) as Resource.IResource;
                        if (resource.GetByRscCode(U_RscCode) != 0)
                        {
                            return null;
                        }
                        return resource;
                    },
                    Token);
                // If no resource was loaded, nothing is copied, and the line keeps its number and
                // its previous time, rate and account values.
                if (newResource != null)
                {
                    (U_RunRate) = newResource.U_RunRate;
                    (U_RunTime) = newResource.U_RunTime;
                    (U_RscType) = newResource.U_RscType;
                    (U_SetupTime) = newResource.U_SetupTime;
                    (U_StockTime) = newResource.U_StockTime;
                    (U_QueueTime) = newResource.U_QueueTime;
                    (U_QueueRate) = newResource.U_QueueRate;
                    (U_SetupRate) = newResource.U_SetupRate;
                    (U_StockRate) = newResource.U_StockRate;
                    (U_SetupRate) = newResource.U_SetupRate;
                    (U_CycleCap) = newResource.U_CycleCap;
                    (U_HasCycles) = newResource.U_HasCycles;

                    // Project, the distribution codes and the remarks are taken from the resource
                    // master as well, replacing whatever the line held.
                    U_Project = newResource.U_Project;
                    U_OcrCode = newResource.U_OcrCode;
                    U_OcrCode2 = newResource.U_OcrCode2;
                    U_OcrCode3 = newResource.U_OcrCode3;
                    U_OcrCode4 = newResource.U_OcrCode4;
                    U_OcrCode5 = newResource.U_OcrCode5;
                    U_Remarks = newResource.U_Remarks;

                    // Every resource change resets the issue type to Manual, whatever the previous
                    // value was.
                    U_IssueType = IssueType.Manual;
                    // Clears the machine link because it belonged to the previous resource. The
                    // write passes OnBeforeMachineCodeChanged, since the flag is raised and the
                    // value is empty.
                    U_MachineCode = String.Empty;
                    U_NrOfResources = newResource.U_ResourceCount;

                    // Copies user-defined field values only for names that exist on both this line
                    // and the resource. A field whose copy throws is skipped, and the loop goes on
                    // with the rest.
                    var currentUdfs = this.UDFItems.getUDFNames();
                    var udfFromNewResources = newResource.UDFItems.getUDFNames();
                    for (int i = 0; i < udfFromNewResources.Length; i++)
                    {
                        string item = udfFromNewResources[i];
                        if (currentUdfs.Any(p => p == item))
                        {
                            try
                            {
                                this.UDFItems.Item(item).Value = newResource.UDFItems.Item(item).Value;
                            }
                            catch { }
                        }
                    }

                    // Moves to the last property row and adds a new one only if that row already
                    // belongs to a routing, so a trailing empty row is reused instead of leaving a
                    // blank between entries.
                    billOfMaterial.RoutingsOperationResourceProperties.SetCurrentLine(billOfMaterial.RoutingsOperationResourceProperties.Count - 1);
                    if (!String.IsNullOrEmpty(billOfMaterial.RoutingsOperationResourceProperties.U_RtgCode))
                        billOfMaterial.RoutingsOperationResourceProperties.Add();
                    // Each property of the resource becomes a property row keyed to this line's
                    // routing, operation, routing operation and the newly assigned
                    // U_RtgOprRscCode.
                    for (int i = 0; i < newResource.Properties.Count; i++)
                    {

                        // The source is also a cursor-based collection, so its current line is
                        // moved to i before its values are read.
                        newResource.Properties.SetCurrentLine(i);
                        billOfMaterial.RoutingsOperationResourceProperties.U_OprCode = U_OprCode;
                        billOfMaterial.RoutingsOperationResourceProperties.U_PrpCode = newResource.Properties.U_PrpCode;
                        billOfMaterial.RoutingsOperationResourceProperties.U_PrpConType = newResource.Properties.U_PrpConType;
                        billOfMaterial.RoutingsOperationResourceProperties.U_PrpConValue = newResource.Properties.U_PrpConValue;
                        billOfMaterial.RoutingsOperationResourceProperties.U_PrpConValueTo = newResource.Properties.U_PrpConValueTo;

                        billOfMaterial.RoutingsOperationResourceProperties.U_RtgCode = U_RtgCode;
                        billOfMaterial.RoutingsOperationResourceProperties.U_RtgOprCode = U_RtgOprCode;
                        // The new line number set above is written into U_RtOpRscCode; this is the
                        // key that OnBefore_U_RscCodeChanged matches on when it deletes these rows
                        // after a later change.
                        billOfMaterial.RoutingsOperationResourceProperties.U_RtOpRscCode = U_RtgOprRscCode;
                        billOfMaterial.RoutingsOperationResourceProperties.U_UnitOfMeasure = newResource.Properties.U_UnitOfMeasure;
                        billOfMaterial.RoutingsOperationResourceProperties.U_WordCode = newResource.Properties.U_WordCode;
                        billOfMaterial.RoutingsOperationResourceProperties.U_Remarks = newResource.Properties.U_Remarks;

                        // Property-level UDFs use the same rule as the line UDFs: only names that
                        // exist on both sides are copied, and individual failures are ignored.
                        var currentProperiesUdfs = billOfMaterial.RoutingsOperationResourceProperties.UDFItems.getUDFNames();
                        udfFromNewResources = newResource.Properties.UDFItems.getUDFNames();
                        for (int j = 0; j < udfFromNewResources.Length; j++)
                        {
                            string item = udfFromNewResources[j];
                            if (currentProperiesUdfs.Any(p => p == item))
                            {
                                try
                                {
                                    billOfMaterial.RoutingsOperationResourceProperties.UDFItems.Item(item).Value = newResource.Properties.UDFItems.Item(item).Value;
                                }
                                catch { }
                            }
                        }
                        ((billOfMaterial.RoutingsOperationResourceProperties) as BillOfMaterialRoutingOperationResourceProperties).FieldDictionary.SetAllFieldsAsChanged();
                        // Every field of the filled row is marked as changed, then Add is called,
                        // so the next property is written to a new row rather than over this one.
                        billOfMaterial.RoutingsOperationResourceProperties.Add();
                    }
                }
                // Set only when the replaced resource was a machine that tool rows referenced, so
                // this repointing happens just for that case.
                if (!String.IsNullOrEmpty(rewriteOldResourceCode))
                {
                    // Each tool row in the same routing operation that pointed at the old machine
                    // is given the new code through SetValueWithoutHandling rather than through
                    // the U_MachineCode property.
                    foreach (var item in ((BillOfMaterial)BaseUdo).RoutingOperationResources.Where(p => p.U_MachineCode == rewriteOldResourceCode && p.U_RtgOprCode == U_RtgOprCode && p.U_RtgCode == U_RtgCode))
                    {
                        ((BillOfMaterialRoutingOperationResources)item).FieldDictionary.SetValueWithoutHandling("U_MachineCode", U_RscCode);
                    }
                }
            }
            finally
            {
                ((BillOfMaterial)BaseUdo).ChangingFromUdo = false;

                ((BillOfMaterial)BaseUdo).RoutingOperationResources.SetCurrentLine(CurrentPos);
            }
        }
        #endregion

        /// <summary>
        /// Clears only the attached scheduling information. The argument is not used, and the
        /// result is true unless clearing throws.
        /// </summary>
        public bool Clean(bool recurrentlyAll = false)
        {
            try
            {
                Information = null;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// A line counts as filled only when both the resource code and the operation code are set;
        /// the routing codes and the line number are not checked.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !String.IsNullOrEmpty(U_RscCode) && !String.IsNullOrEmpty(U_OprCode);
        }


        /// <summary>
        /// The stored columns below cast FieldDictionary values directly, so a value types such as
        /// int or double must be stored with exactly that type, since an unboxing cast of a
        /// mismatched or null value throws.
        /// </summary>
        public int LineId
        {
            get
            {
                return ((int)(FieldDictionary["LineId"].Value));
            }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return ((string)(FieldDictionary["Object"].Value));
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return ((int)(FieldDictionary["LogInst"].Value));
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        public string Code
        {
            get
            {
                return ((string)(FieldDictionary["Code"].Value));
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        /// <summary>
        /// Get-only in this class and marked with a KeyPropertyAttribute naming U_ItemCode; the row
        /// exposes the value but has no way to set it.
        /// </summary>
        [CylaLia.Core.DI.Attributes.KeyPropertyAttribute("U_ItemCode")]
        public string U_BomCode
        {
            get
            {
                return ((string)(FieldDictionary["U_BomCode"].Value));
            }
        }

        /// <summary>
        /// Also get-only, with a KeyPropertyAttribute naming U_Revision.
        /// </summary>
        [CylaLia.Core.DI.Attributes.KeyPropertyAttribute("U_Revision")]
        public string U_RevCode
        {
            get
            {
                return ((string)(FieldDictionary["U_RevCode"].Value));
            }
        }

        public string U_RtgCode
        {
            get
            {
                return ((string)(FieldDictionary["U_RtgCode"].Value));
            }
            set
            {
                FieldDictionary["U_RtgCode"].Value = value;
            }
        }

        /// <summary>
        /// Routing operation number; OnBefore_U_RscCodeChanged treats 0 as not filled in.
        /// </summary>
        public int U_RtgOprCode
        {
            get
            {
                return ((int)(FieldDictionary["U_RtgOprCode"].Value));
            }
            set
            {
                FieldDictionary["U_RtgOprCode"].Value = value;
            }
        }

        public string U_OprCode
        {
            get
            {
                return ((string)(FieldDictionary["U_OprCode"].Value));
            }
            set
            {
                FieldDictionary["U_OprCode"].Value = value;
            }
        }

        /// <summary>
        /// Writing this property goes through FieldDictionary, which raises the ValueChanging and
        /// ValueChanged events handled above unless ChangingFromUdo is set.
        /// </summary>
        public string U_RscCode
        {
            get
            {
                return ((string)(FieldDictionary["U_RscCode"].Value));
            }
            set
            {
                FieldDictionary["U_RscCode"].Value = value;
            }
        }

        public API.Enumerators.ResourceType U_RscType
        {
            get
            {
                return ((API.Enumerators.ResourceType)(FieldDictionary["U_RscType"].Value));
            }
            set
            {
                FieldDictionary["U_RscType"].Value = value;
            }
        }

        /// <summary>
        /// On tool rows this names a Machine resource of the same routing operation; it is checked
        /// on change and rewritten when that machine's resource code changes.
        /// </summary>
        public string U_MachineCode
        {
            get
            {
                return ((string)(FieldDictionary["U_MachineCode"].Value));
            }
            set
            {
                FieldDictionary["U_MachineCode"].Value = value;
            }
        }

        /// <summary>
        /// Numbered within each routing, operation and routing operation pair as the maximum plus
        /// one, and used as U_RtOpRscCode on the matching property rows.
        /// </summary>
        public int U_RtgOprRscCode
        {
            get
            {
                return ((int)(FieldDictionary["U_RtgOprRscCode"].Value));
            }
            set
            {
                FieldDictionary["U_RtgOprRscCode"].Value = value;
            }
        }

        /// <summary>
        /// System.ComponentModel.DefaultValueAttribute only records "N" as metadata; it does not
        /// itself set the field's value.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute("N")]
        public string U_IsDefault
        {
            get
            {
                return ((string)(FieldDictionary["U_IsDefault"].Value));
            }
            set
            {
                FieldDictionary["U_IsDefault"].Value = value;
            }
        }

        public double U_QueueTime
        {
            get
            {
                return ((double)(FieldDictionary["U_QueueTime"].Value));
            }
            set
            {
                FieldDictionary["U_QueueTime"].Value = value;
            }
        }

        public double U_SetupTime
        {
            get
            {
                return ((double)(FieldDictionary["U_SetupTime"].Value));
            }
            set
            {
                FieldDictionary["U_SetupTime"].Value = value;
            }
        }

        public double U_RunTime
        {
            get
            {
                return ((double)(FieldDictionary["U_RunTime"].Value));
            }
            set
            {
                FieldDictionary["U_RunTime"].Value = value;
            }
        }

        public double U_StockTime
        {
            get
            {
                return ((double)(FieldDictionary["U_StockTime"].Value));
            }
            set
            {
                FieldDictionary["U_StockTime"].Value = value;
            }
        }

        /// <summary>
        /// The four rate columns hold the API enum, and the scheduling-facing RunRate, SetupRate,
        /// StockRate and QueueRate properties convert from them.
        /// </summary>
        public API.Enumerators.RateType U_RunRate
        {
            get
            {
                return ((API.Enumerators.RateType)(FieldDictionary["U_RunRate"].Value));
            }
            set
            {
                FieldDictionary["U_RunRate"].Value = value;
            }
        }

        public API.Enumerators.RateType U_SetupRate
        {
            get
            {
                return ((API.Enumerators.RateType)(FieldDictionary["U_SetupRate"].Value));
            }
            set
            {
                FieldDictionary["U_SetupRate"].Value = value;
            }
        }

        public API.Enumerators.RateType U_StockRate
        {
            get
            {
                return ((API.Enumerators.RateType)(FieldDictionary["U_StockRate"].Value));
            }
            set
            {
                FieldDictionary["U_StockRate"].Value = value;
            }
        }

        public API.Enumerators.RateType U_QueueRate
        {
            get
            {
                return ((API.Enumerators.RateType)(FieldDictionary["U_QueueRate"].Value));
            }
            set
            {
                FieldDictionary["U_QueueRate"].Value = value;
            }
        }

        /// <summary>
        /// HasCycles reads this column as a bool, and the attribute only describes No as the
        /// default.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(Enumerators.YesNoType.No)]
        public API.Enumerators.YesNoType U_HasCycles
        {
            get
            {
                return ((API.Enumerators.YesNoType)(FieldDictionary["U_HasCycles"].Value));
            }
            set
            {
                FieldDictionary["U_HasCycles"].Value = value;
            }
        }

        public double U_CycleCap
        {
            get
            {
                return ((double)(FieldDictionary["U_CycleCap"].Value));
            }
            set
            {
                FieldDictionary["U_CycleCap"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return ((string)(FieldDictionary["U_Remarks"].Value));
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }

        /// <summary>
        /// OnU_RscCodeChanged sets this to Manual whenever the resource changes.
        /// </summary>
        public API.Enumerators.IssueType U_IssueType
        {
            get
            {
                return ((API.Enumerators.IssueType)(FieldDictionary["U_IssueType"].Value));
            }
            set
            {
                FieldDictionary["U_IssueType"].Value = value;
            }
        }

        /// <summary>
        /// Filled from the resource master's U_ResourceCount when the resource changes, and also
        /// exposed as NrOfResources.
        /// </summary>
        public int U_NrOfResources
        {
            get
            {
                return ((int)(FieldDictionary["U_NrOfResources"].Value));
            }
            set
            {
                FieldDictionary["U_NrOfResources"].Value = value;
            }
        }

        public string U_Project
        {
            get
            {
                return ((string)(FieldDictionary["U_Project"].Value));
            }
            set
            {
                FieldDictionary["U_Project"].Value = value;
            }
        }

        public string U_OcrCode
        {
            get
            {
                return ((string)(FieldDictionary["U_OcrCode"].Value));
            }
            set
            {
                FieldDictionary["U_OcrCode"].Value = value;
            }
        }

        public string U_OcrCode2
        {
            get
            {
                return ((string)(FieldDictionary["U_OcrCode2"].Value));
            }
            set
            {
                FieldDictionary["U_OcrCode2"].Value = value;
            }
        }

        public string U_OcrCode3
        {
            get
            {
                return ((string)(FieldDictionary["U_OcrCode3"].Value));
            }
            set
            {
                FieldDictionary["U_OcrCode3"].Value = value;
            }
        }

        public string U_OcrCode4
        {
            get
            {
                return ((string)(FieldDictionary["U_OcrCode4"].Value));
            }
            set
            {
                FieldDictionary["U_OcrCode4"].Value = value;
            }
        }

        public string U_OcrCode5
        {
            get
            {
                return ((string)(FieldDictionary["U_OcrCode5"].Value));
            }
            set
            {
                FieldDictionary["U_OcrCode5"].Value = value;
            }
        }
        /// <summary>
        /// The stored totals are their own columns and are not derived from the in-memory start and
        /// end dates or from the Duration properties.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public System.TimeSpan U_QueueTotal
        {
            get
            {
                return ((System.TimeSpan)(FieldDictionary["U_QueueTotal"].Value));
            }
            set
            {
                FieldDictionary["U_QueueTotal"].Value = value;
            }
        }

        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public System.TimeSpan U_SetupTotal
        {
            get
            {
                return ((System.TimeSpan)(FieldDictionary["U_SetupTotal"].Value));
            }
            set
            {
                FieldDictionary["U_SetupTotal"].Value = value;
            }
        }

        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public System.TimeSpan U_RunTotal
        {
            get
            {
                return ((System.TimeSpan)(FieldDictionary["U_RunTotal"].Value));
            }
            set
            {
                FieldDictionary["U_RunTotal"].Value = value;
            }
        }

        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public System.TimeSpan U_StockTotal
        {
            get
            {
                return ((System.TimeSpan)(FieldDictionary["U_StockTotal"].Value));
            }
            set
            {
                FieldDictionary["U_StockTotal"].Value = value;
            }
        }

        /// <summary>
        /// Plain in-memory property, not read from FieldDictionary like the U_ columns.
        /// </summary>
        public int BaseResourceLine { get; set; }
    }
}
