/*
 * Holds one row of a child collection, and every property stores its value in the inherited
 * FieldDictionary under the property's own name. InitChild maps the row number and the DS_ string
 * fields to their UDS names, then subscribes OnValueChanged to ValueChanged. After that, each edit
 * to a schedule input is routed by property name to a recalculation. Date inputs recompute the
 * required date and the current trigger date through MaintenanceOrderTools, and meter inputs do
 * the same for the required and trigger meter values. Duration edits refresh display strings, and
 * the two Check methods throw a translated exception when a warning is larger than its interval or
 * period.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    /// <summary>
    /// A row counts as filled only when U_MICode has text, and it enumerates as IServicedMI.
    /// </summary>
    internal class ServicedMI : ChildBeans, IServicedMI
    {

        /// <summary>
        /// None of the constructors adds setup beyond the ChildBeans base; this class declares its
        /// fields and its change handling in InitChild.
        /// </summary>
        public ServicedMI(bool master, IUDOBean bean) : base(master, bean)
        {

        }
        public ServicedMI(bool master) : base(master)
        {
        }

        public ServicedMI(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// One-based row number built from the zero-based CurrentPos: CurrentPos 0 gives "1" and
        /// CurrentPos 4 gives "5". InitChild maps it to PMS1_RowNo.
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();
        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields typed IServicedMI
        /// rows through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IServicedMI> GetEnumerator()
        {
            return new ChildBeansEnum<IServicedMI>(this);
        }

        /// <summary>
        /// The non-generic interface path forwards to the typed enumerator, so both ways of
        /// enumerating walk the rows the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // The computed UdsRowNo is stored as PMS1_RowNo, and RowNumUDS names that same field.
            // Both strings must stay equal.
            List_DynamicFields.Add("UdsRowNo", "PMS1_RowNo");
            RowNumUDS = "PMS1_RowNo";

            #region UDS Declaration
            // Each declaration pairs a DS_ key with a UDS name and a type. The first argument is
            // the same key the matching DS_ property uses in FieldDictionary, so renaming one side
            // means renaming the other.
            this.UDSDeclaration.Add(new UDSDeclaration("DS_MODurationString", "PMS1_MoDur", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_HoursPerDayString", "PMS1_HpDay", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_MeterReadingDocNum", "PMS1_MRdDN", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_ServiceEndMeterReadingDocNum", "PMS1_MRsDN", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_LastMODocNum", "PMS1_LMODN", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_LastMOStatus", "PMS1_LMOSt", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_LastMOStatusDate", "PMS1_LMODt", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_LastMOStatusTime", "PMS1_LMOTm", typeof(string)));
            #endregion

            // All the recalculations below depend on this subscription; without it, edits to the
            // row leave derived dates and values stale.
            ValueChanged += OnValueChanged;

        }

        /// <summary>
        /// Dispatches on the changed property name, and names not listed are ignored. A date and
        /// its time part share one handler, so editing either half recomputes the same results.
        /// </summary>
        private void OnValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_MODuration":
                    OnDurationChanged(sender, eventArgs);
                    break;
                case "U_HoursPerDay":
                    OnHoursPerDayChanged(sender, eventArgs);
                    break;
                case "U_RequiredDate":
                case "U_RequiredTime":
                    OnRequiredDateChanged(sender, eventArgs);
                    break;
                case "U_StartingDate":
                case "U_StartingTime":
                    OnStartingDateChanged(sender, eventArgs);
                    break;
                case "U_PerformEvery":
                case "U_PerformEveryType":
                    OnPerformEveryChanged(sender, eventArgs);
                    break;
                case "U_FreqWarning":
                case "U_FreqWarningType":
                    OnFreqWarningChanged(sender, eventArgs);
                    break;
                case "U_MeterInterval":
                    OnMeterIntervalChanged(sender, eventArgs);
                    break;
                case "U_StartingValue":
                    OnMeterStartingValueChanged(sender, eventArgs);
                    break;
                case "U_RequiredMeterValue":
                    OnMeterRequiredValueChanged(sender, eventArgs);
                    break;
                case "U_MeterWarning":
                    OnMeterWarningChanged(sender, eventArgs);
                    break;

            }
        }

        /// <summary>
        /// A required date or time that is entered directly recomputes only the trigger. Running
        /// CalculateRequiredDate here would overwrite the value just entered.
        /// </summary>
        private void OnRequiredDateChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            CalculateCurrentTriggerDate();
        }

        /// <summary>
        /// The starting date or time moves the start of the period, so the required date is
        /// recomputed first and the trigger second, from that new required date.
        /// </summary>
        private void OnStartingDateChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            CalculateTriggerAndRequredDate();
        }

        /// <summary>
        /// A changed interval count or unit changes the required date, which in turn moves the
        /// trigger.
        /// </summary>
        private void OnPerformEveryChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            CalculateTriggerAndRequredDate();
        }

        /// <summary>
        /// Only the trigger step reads the frequency warning, but both steps run, with excludeMode
        /// at its default false.
        /// </summary>
        private void OnFreqWarningChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            CalculateTriggerAndRequredDate();
        }

        /// <summary>
        /// A required meter value that is entered directly recomputes only the trigger value,
        /// leaving the entered value in place.
        /// </summary>
        private void OnMeterRequiredValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            CalculateCurrentTriggerMeterValue();
        }

        /// <summary>
        /// The starting meter value feeds the period start, so both the required value and the
        /// trigger value are recomputed.
        /// </summary>
        private void OnMeterStartingValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            CalculateTriggerAndRequredMeterValue();
        }

        /// <summary>
        /// The trigger step reads the meter warning, but the required value is recomputed too,
        /// before it.
        /// </summary>
        private void OnMeterWarningChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            CalculateTriggerAndRequredMeterValue();
        }

        /// <summary>
        /// The meter interval sets the spacing used by MaintenanceOrderTools.GetRequiredMeterValue,
        /// so both values follow it.
        /// </summary>
        private void OnMeterIntervalChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            CalculateTriggerAndRequredMeterValue();
        }

        /// <summary>
        /// Refreshes the text shown for U_MODuration.
        /// </summary>
        private void OnDurationChanged(object sender, EventArgs e)
        {
            UpdateDurationDS();
        }
        /// <summary>
        /// Refreshes the text shown for U_HoursPerDay.
        /// </summary>
        private void OnHoursPerDayChanged(object sender, EventArgs e)
        {
            UpdateHoursPerDayDS();
        }

        /// <summary>
        /// Formats U_MODuration through MaintenanceOrderTools. It is internal so that code outside
        /// the change handler can resync the string, for example after a load.
        /// </summary>
        internal void UpdateDurationDS()
        {
            DS_MODurationString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_MODuration);

        }

        internal void UpdateHoursPerDayDS()
        {
            DS_HoursPerDayString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_HoursPerDay);

        }
        /// <summary>
        /// Order matters: CalculateCurrentTriggerDate reads U_RequiredDate and U_RequiredTime,
        /// which CalculateRequiredDate has just written. excludeMode reaches only the first step,
        /// and the catch rethrows with the original stack.
        /// </summary>
        public void CalculateTriggerAndRequredDate(bool excludeMode = false)
        {
            try
            {
                CalculateRequiredDate(excludeMode);
                CalculateCurrentTriggerDate();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Same pattern for meters: the trigger step reads the U_RequiredMeterValue written by the
        /// first step, so swapping the two calls would compute the trigger from the old value.
        /// </summary>
        public void CalculateTriggerAndRequredMeterValue(bool excludeMode = false)
        {
            try
            {
                CalculateReqiuredMeterValue(excludeMode);
                CalculateCurrentTriggerMeterValue();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Applies only to meter-based rows. Equal values pass: a warning of 100 with an interval
        /// of 100 is accepted, while 150 with an interval of 100 throws, naming the line code and
        /// U_MICode.
        /// </summary>
        public void CheckMeterWarningConstraints()
        {
            if (U_MeterBased == YesNoType.Yes)
                if (U_MeterWarning > U_MeterInterval)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ServicedMi_ExpediteByMeterUnitsValueCannotBeGreaterThanMeterIntervalValueError", U_LineCode, U_MICode, U_MeterWarning, U_MeterInterval));
        }

        /// <summary>
        /// Applies only to time-based rows. Both the warning and the period are turned into one
        /// length by PMScheduleTools.GetPeriodLength, so different units can be compared. Only a
        /// strictly larger warning throws, and the message shows each side as "count * type".
        /// </summary>
        public void CheckFrequencyWarningConstraints()
        {
            double performEveryTimeSpanInMinutes;
            if (U_TimeBased == YesNoType.Yes)
            {
                performEveryTimeSpanInMinutes = PMScheduleTools.GetPeriodLength(U_PerformEvery, U_PerformEveryType);
                if (PMScheduleTools.GetPeriodLength(U_FreqWarning, U_FreqWarningType) > performEveryTimeSpanInMinutes)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ServicedMi_ExpediteValueCannotBeGreaterThanPerformEveryValueError", U_LineCode, U_MICode, $"{U_FreqWarning} * {U_FreqWarningType}", $"{U_PerformEvery} * {U_PerformEveryType}"));
            }
                

        }

        /// <summary>
        /// Builds each moment from its date plus the hour and minute of its time field, so seconds
        /// are dropped. The result is written back only when MaintenanceOrderTools returns a value.
        /// </summary>
        private void CalculateRequiredDate(bool excludeMode = false)
        {
            DateTime startingDateStartingTime = U_StartingDate.Date.AddHours(U_StartingTime.Hour).AddMinutes(U_StartingTime.Minute);
            // Unlike the other two moments, this date is not cut to .Date, so any time of day it
            // carries adds to the hours taken from U_LastServiceEndTime.
            DateTime lastServiceEndDateLastServiceEndTime = U_LastServiceEndDate.AddHours(U_LastServiceEndTime.Hour).AddMinutes(U_LastServiceEndTime.Minute);
            DateTime requiredDateRequiredTime = U_RequiredDate.Date.AddHours(U_RequiredTime.Hour).AddMinutes(U_RequiredTime.Minute);

            // The period starts at the later of the starting moment and a reference. For Variable
            // schedules the reference is the last service end, and otherwise it is the current
            // required moment. Example: starting 1 Mar 08:00, Variable, last end 10 Mar 14:30
            // gives a period start of 10 Mar 14:30.
            DateTime periodStart = (new List<DateTime> { startingDateStartingTime, U_PMType == PMScheduleType.Variable ? lastServiceEndDateLastServiceEndTime : requiredDateRequiredTime }).Max();
            var periodEndDates = new List<DateTime> { lastServiceEndDateLastServiceEndTime };
            
            
            // In exclude mode the period ends at the later of the last service end and the current
            // required moment. Otherwise it ends at the last service end alone.
            if (excludeMode)
                periodEndDates.Add(requiredDateRequiredTime);
            DateTime periodEnd = periodEndDates.Max();
            var newRequiredDate = MaintenanceOrderTools.GetRequiredDate(
                                      Token,
                                      periodStart,
                                      periodEnd, 
                                      U_PerformEvery,
                                      U_PerformEveryType);
            // A null result leaves both required fields unchanged.
            if (newRequiredDate != null)
            {
                // The date field gets the date part only, and the time field gets the full value;
                // readers take only its Hour and Minute.
                U_RequiredDate = newRequiredDate.Value.Date;
                U_RequiredTime = newRequiredDate.Value;
            }
        }

        /// <summary>
        /// Derives the trigger moment from the required moment, the last service end and the
        /// frequency warning count and unit. A null result keeps the previous trigger date and
        /// time.
        /// </summary>
        public void CalculateCurrentTriggerDate()
        {
            DateTime lastServiceEndDateLastServiceEndTime = U_LastServiceEndDate.AddHours(U_LastServiceEndTime.Hour).AddMinutes(U_LastServiceEndTime.Minute);
            var requiredDateRequiredTime = U_RequiredDate.Date.AddHours(U_RequiredTime.Hour).AddMinutes(U_RequiredTime.Minute);
            var currentTriggerDate = MaintenanceOrderTools.GetCurrentTriggerDate(
                                         Token,
                                         requiredDateRequiredTime,
                                         lastServiceEndDateLastServiceEndTime,
                                         U_FreqWarning,
                                         U_FreqWarningType);
            if (currentTriggerDate != null)
            {
                U_CurrentTriggerDate = currentTriggerDate.Value.Date;
                U_CurrentTriggerTime = currentTriggerDate.Value;
            }

        }
        /// <summary>
        /// The meter counterpart of CalculateRequiredDate. Example: starting 1000, Variable, last
        /// end value 1500 gives a period start of 1500. For non-Variable rows, the current required
        /// value competes with the starting value instead.
        /// </summary>
        private void CalculateReqiuredMeterValue(bool excludeMode = false)
        {
            double periodStart = (new List<double> {
                                                       U_StartingValue,
                                                       U_PMType == PMScheduleType.Variable ? U_LastServiceEndValue : U_RequiredMeterValue
                                                   }).Max();
            var periodEndValues = new List<double> { U_LastServiceEndValue };
            // In exclude mode the current required value can extend the period end beyond the last
            // service end value.
            if (excludeMode)
                periodEndValues.Add(U_RequiredMeterValue);
            double periodEnd = periodEndValues.Max();
            var newRequiredMeterValue = MaintenanceOrderTools.GetRequiredMeterValue(
                                            periodStart,
                                            periodEnd,
                                            U_MeterInterval);
            // Results of zero or below are stored as 0; for example, -20 becomes 0.
            U_RequiredMeterValue = newRequiredMeterValue > 0 ? newRequiredMeterValue : 0;
        }
        /// <summary>
        /// The trigger value comes from the required value, the last end value and the warning, and
        /// is clamped at 0 like the required value.
        /// </summary>
        public void CalculateCurrentTriggerMeterValue()
        {
            var currentTriggerMeterValue = MaintenanceOrderTools.GetCurrentTriggerMeterValue(
                                               U_RequiredMeterValue,
                                               U_LastServiceEndValue,
                                               U_MeterWarning);
            U_CurrentTriggerValue = currentTriggerMeterValue > 0 ? currentTriggerMeterValue : 0;
        }

        /// <summary>
        /// Rows whose U_MICode is null or empty count as not filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !(String.IsNullOrEmpty(U_MICode));
        }

        /// <summary>
        /// Every property from here on reads and writes the FieldDictionary entry whose key is its
        /// own name; the class keeps no backing fields of its own.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string U_LineCode
        {
            get { return FieldDictionary["U_LineCode"].Value; }
            set { FieldDictionary["U_LineCode"].Value = value; }
        }

        /// <summary>
        /// The EnumType lists pair, by position, the values 1, 2 and 3 with the codes "F", "V" and
        /// "D". Only Variable changes the period start in the two required-value calculations.
        /// </summary>
        [DefaultValue(PMScheduleType.Fixed)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "F", "V", "D" }, 1)]
        public PMScheduleType U_PMType
        {
            get { return FieldDictionary["U_PMType"].Value; }
            set { FieldDictionary["U_PMType"].Value = value; }
        }

        public string U_MICode
        {
            get { return FieldDictionary["U_MICode"].Value; }
            set { FieldDictionary["U_MICode"].Value = value; }
        }

        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public string U_MIClassCode
        {
            get { return FieldDictionary["U_MIClassCode"].Value; }
            set { FieldDictionary["U_MIClassCode"].Value = value; }
        }

        public string U_MICategoryCode
        {
            get { return FieldDictionary["U_MICategoryCode"].Value; }
            set { FieldDictionary["U_MICategoryCode"].Value = value; }
        }

        public string U_EMType
        {
            get { return FieldDictionary["U_EMType"].Value; }
            set { FieldDictionary["U_EMType"].Value = value; }
        }

        public string U_MeterUnit
        {
            get { return FieldDictionary["U_MeterUnit"].Value; }
            set { FieldDictionary["U_MeterUnit"].Value = value; }
        }

        public string U_MOTemplate
        {
            get { return FieldDictionary["U_MOTemplate"].Value; }
            set { FieldDictionary["U_MOTemplate"].Value = value; }
        }

        public string U_MOClassCode
        {
            get { return FieldDictionary["U_MOClassCode"].Value; }
            set { FieldDictionary["U_MOClassCode"].Value = value; }
        }

        public string U_MOCategoryCode
        {
            get { return FieldDictionary["U_MOCategoryCode"].Value; }
            set { FieldDictionary["U_MOCategoryCode"].Value = value; }
        }

        /// <summary>
        /// New rows default to a maintenance request type.
        /// </summary>
        [DefaultValue(MaintenanceOrderType.MaintenanceRequest)]
        public MaintenanceOrderType U_MOType
        {
            get { return FieldDictionary["U_MOType"].Value; }
            set { FieldDictionary["U_MOType"].Value = value; }
        }

        /// <summary>
        /// New rows default to the work request status.
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        public MaintenanceOrderStatus U_MOStatus
        {
            get { return FieldDictionary["U_MOStatus"].Value; }
            set { FieldDictionary["U_MOStatus"].Value = value; }
        }

        public string U_MOPriority
        {
            get { return FieldDictionary["U_MOPriority"].Value; }
            set { FieldDictionary["U_MOPriority"].Value = value; }
        }

        /// <summary>
        /// Source of DS_MODurationString: every change runs UpdateDurationDS through
        /// OnValueChanged.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_MODuration
        {
            get { return FieldDictionary["U_MODuration"].Value; }
            set { FieldDictionary["U_MODuration"].Value = value; }
        }

        /// <summary>
        /// Source of DS_HoursPerDayString, refreshed by UpdateHoursPerDayDS.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_HoursPerDay
        {
            get { return FieldDictionary["U_HoursPerDay"].Value; }
            set { FieldDictionary["U_HoursPerDay"].Value = value; }
        }

        /// <summary>
        /// Gates CheckFrequencyWarningConstraints; rows left at the default No skip that check.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_TimeBased
        {
            get { return FieldDictionary["U_TimeBased"].Value; }
            set { FieldDictionary["U_TimeBased"].Value = value; }
        }

        /// <summary>
        /// Only the date part is used; the time comes from U_StartingTime.
        /// </summary>
        public DateTime U_StartingDate
        {
            get { return FieldDictionary["U_StartingDate"].Value; }
            set { FieldDictionary["U_StartingDate"].Value = value; }
        }

        /// <summary>
        /// Only Hour and Minute are read from this value when the starting moment is built.
        /// </summary>
        [TimeType]
        public DateTime U_StartingTime
        {
            get { return FieldDictionary["U_StartingTime"].Value; }
            set { FieldDictionary["U_StartingTime"].Value = value; }
        }

        /// <summary>
        /// Overwritten with a date-only value whenever CalculateRequiredDate gets a result.
        /// </summary>
        public DateTime U_RequiredDate
        {
            get { return FieldDictionary["U_RequiredDate"].Value; }
            set { FieldDictionary["U_RequiredDate"].Value = value; }
        }

        [TimeType]
        public DateTime U_RequiredTime
        {
            get { return FieldDictionary["U_RequiredTime"].Value; }
            set { FieldDictionary["U_RequiredTime"].Value = value; }
        }

        /// <summary>
        /// Written by CalculateCurrentTriggerDate together with U_CurrentTriggerTime.
        /// </summary>
        public DateTime U_CurrentTriggerDate
        {
            get { return FieldDictionary["U_CurrentTriggerDate"].Value; }
            set { FieldDictionary["U_CurrentTriggerDate"].Value = value; }
        }

        [TimeType]
        public DateTime U_CurrentTriggerTime
        {
            get { return FieldDictionary["U_CurrentTriggerTime"].Value; }
            set { FieldDictionary["U_CurrentTriggerTime"].Value = value; }
        }

        public DateTime U_LastTriggerDate
        {
            get { return FieldDictionary["U_LastTriggerDate"].Value; }
            set { FieldDictionary["U_LastTriggerDate"].Value = value; }
        }

        [TimeType]
        public DateTime U_LastTriggerTime
        {
            get { return FieldDictionary["U_LastTriggerTime"].Value; }
            set { FieldDictionary["U_LastTriggerTime"].Value = value; }
        }

        /// <summary>
        /// Used in both the required and the trigger calculations, with its own time of day kept.
        /// </summary>
        public DateTime U_LastServiceEndDate
        {
            get { return FieldDictionary["U_LastServiceEndDate"].Value; }
            set { FieldDictionary["U_LastServiceEndDate"].Value = value; }
        }

        [TimeType]
        public DateTime U_LastServiceEndTime
        {
            get { return FieldDictionary["U_LastServiceEndTime"].Value; }
            set { FieldDictionary["U_LastServiceEndTime"].Value = value; }
        }

        /// <summary>
        /// A count that is read together with U_PerformEveryType as the unit, both for the required
        /// date and for the frequency check.
        /// </summary>
        public int U_PerformEvery
        {
            get { return FieldDictionary["U_PerformEvery"].Value; }
            set { FieldDictionary["U_PerformEvery"].Value = value; }
        }

        [DefaultValue(PerformEveryType.Months)]
        public PerformEveryType U_PerformEveryType
        {
            get { return FieldDictionary["U_PerformEveryType"].Value; }
            set { FieldDictionary["U_PerformEveryType"].Value = value; }
        }

        /// <summary>
        /// Count of the frequency warning, whose unit comes from U_FreqWarningType. In a time-based
        /// row it must not exceed the perform-every period.
        /// </summary>
        public int U_FreqWarning
        {
            get { return FieldDictionary["U_FreqWarning"].Value; }
            set { FieldDictionary["U_FreqWarning"].Value = value; }
        }

        [DefaultValue(FrequencyWarningType.Months)]
        public FrequencyWarningType U_FreqWarningType
        {
            get { return FieldDictionary["U_FreqWarningType"].Value; }
            set { FieldDictionary["U_FreqWarningType"].Value = value; }
        }

        /// <summary>
        /// Gates CheckMeterWarningConstraints.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_MeterBased
        {
            get { return FieldDictionary["U_MeterBased"].Value; }
            set { FieldDictionary["U_MeterBased"].Value = value; }
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_Extluding
        {
            get { return FieldDictionary["U_Extluding"].Value; }
            set { FieldDictionary["U_Extluding"].Value = value; }
        }

        /// <summary>
        /// The EnumType lists pair, by position, the values 1 to 5 with the codes "N", "T", "M",
        /// "B" and "F".
        /// </summary>
        [DefaultValue(PMTriggeredBy.None)]
        [EnumType(new int[] { 1, 2, 3, 4, 5 }, new string[] { "N", "T", "M", "B", "F" }, 1)]
        public PMTriggeredBy U_TriggeredBy
        {
            get { return FieldDictionary["U_TriggeredBy"].Value; }
            set { FieldDictionary["U_TriggeredBy"].Value = value; }
        }

        /// <summary>
        /// Lower bound of the meter period start in CalculateReqiuredMeterValue.
        /// </summary>
        public double U_StartingValue
        {
            get { return FieldDictionary["U_StartingValue"].Value; }
            set { FieldDictionary["U_StartingValue"].Value = value; }
        }

        /// <summary>
        /// Written by CalculateReqiuredMeterValue and never stored below 0 there.
        /// </summary>
        public double U_RequiredMeterValue
        {
            get { return FieldDictionary["U_RequiredMeterValue"].Value; }
            set { FieldDictionary["U_RequiredMeterValue"].Value = value; }
        }

        /// <summary>
        /// Written by CalculateCurrentTriggerMeterValue and never stored below 0 there.
        /// </summary>
        public double U_CurrentTriggerValue
        {
            get { return FieldDictionary["U_CurrentTriggerValue"].Value; }
            set { FieldDictionary["U_CurrentTriggerValue"].Value = value; }
        }

        public double U_LastTriggerValue
        {
            get { return FieldDictionary["U_LastTriggerValue"].Value; }
            set { FieldDictionary["U_LastTriggerValue"].Value = value; }
        }

        public int U_MeterReading
        {
            get { return FieldDictionary["U_MeterReading"].Value; }
            set { FieldDictionary["U_MeterReading"].Value = value; }
        }

        /// <summary>
        /// Both a candidate for the meter period start (Variable rows) and the base of the period
        /// end.
        /// </summary>
        public double U_LastServiceEndValue
        {
            get { return FieldDictionary["U_LastServiceEndValue"].Value; }
            set { FieldDictionary["U_LastServiceEndValue"].Value = value; }
        }

        public int U_LastServiceEndMeterReading
        {
            get { return FieldDictionary["U_LastServiceEndMeterReading"].Value; }
            set { FieldDictionary["U_LastServiceEndMeterReading"].Value = value; }
        }

        /// <summary>
        /// Upper limit for U_MeterWarning in meter-based rows.
        /// </summary>
        public double U_MeterInterval
        {
            get { return FieldDictionary["U_MeterInterval"].Value; }
            set { FieldDictionary["U_MeterInterval"].Value = value; }
        }

        public double U_MeterWarning
        {
            get { return FieldDictionary["U_MeterWarning"].Value; }
            set { FieldDictionary["U_MeterWarning"].Value = value; }
        }

        public string U_AssignedTo
        {
            get { return FieldDictionary["U_AssignedTo"].Value; }
            set { FieldDictionary["U_AssignedTo"].Value = value; }
        }

        public int U_LastMODocEntry
        {
            get { return FieldDictionary["U_LastMODocEntry"].Value; }
            set { FieldDictionary["U_LastMODocEntry"].Value = value; }
        }

        public DateTime U_DeactivatedDate
        {
            get { return FieldDictionary["U_DeactivatedDate"].Value; }
            set { FieldDictionary["U_DeactivatedDate"].Value = value; }
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_OutOfService
        {
            get { return FieldDictionary["U_OutOfService"].Value; }
            set { FieldDictionary["U_OutOfService"].Value = value; }
        }

        /// <summary>
        /// DS_ values are declared in InitChild. Only the two duration strings are recomputed in
        /// this class; the others are filled by other code.
        /// </summary>
        public string DS_MODurationString
        {
            get { return FieldDictionary["DS_MODurationString"].Value; }
            set { FieldDictionary["DS_MODurationString"].Value = value; }
        }

        public string DS_HoursPerDayString
        {
            get { return FieldDictionary["DS_HoursPerDayString"].Value; }
            set { FieldDictionary["DS_HoursPerDayString"].Value = value; }
        }

        public string DS_MeterReadingDocNum
        {
            get { return FieldDictionary["DS_MeterReadingDocNum"].Value; }
            set { FieldDictionary["DS_MeterReadingDocNum"].Value = value; }
        }

        public string DS_ServiceEndMeterReadingDocNum
        {
            get { return FieldDictionary["DS_ServiceEndMeterReadingDocNum"].Value; }
            set { FieldDictionary["DS_ServiceEndMeterReadingDocNum"].Value = value; }
        }

        public string DS_LastMODocNum
        {
            get { return FieldDictionary["DS_LastMODocNum"].Value; }
            set { FieldDictionary["DS_LastMODocNum"].Value = value; }
        }

        public string DS_LastMOStatus
        {
            get { return FieldDictionary["DS_LastMOStatus"].Value; }
            set { FieldDictionary["DS_LastMOStatus"].Value = value; }
        }

        public string DS_LastMOStatusDate
        {
            get { return FieldDictionary["DS_LastMOStatusDate"].Value; }
            set { FieldDictionary["DS_LastMOStatusDate"].Value = value; }
        }

        public string DS_LastMOStatusTime
        {
            get { return FieldDictionary["DS_LastMOStatusTime"].Value; }
            set { FieldDictionary["DS_LastMOStatusTime"].Value = value; }
        }
    }
}
