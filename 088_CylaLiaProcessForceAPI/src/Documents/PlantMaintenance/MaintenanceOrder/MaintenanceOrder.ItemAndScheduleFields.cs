/*
 * Exposes a maintenance order's header, item and scheduling data as typed properties over the
 * string-keyed FieldDictionary. Each getter returns the Value of the entry whose key matches the
 * property name, and each setter writes that same Value, so the class holds no state of its own
 * beyond that shared dictionary. Attributes on several properties say how a value is typed:
 * DefaultValue and EnumType on enum fields, TimeType on time-of-day DateTime fields, and
 * TimeSpanType on durations. No property depends on another, so they can be read or set in any
 * order.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        /// <summary>
        /// Every accessor in this file pairs the property with a string literal key, so renaming a
        /// property leaves the stored field unchanged unless the literal is edited too.
        /// </summary>
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int UserSign
        {
            get { return FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = value; }
        }

        public string Transfered
        {
            get { return FieldDictionary["Transfered"].Value; }
            set { FieldDictionary["Transfered"].Value = value; }
        }

        public string Status
        {
            get { return FieldDictionary["Status"].Value; }
            set { FieldDictionary["Status"].Value = value; }
        }

        /// <summary>
        /// Creation is kept as two fields: this date, and CreateTime below, which carries TimeType
        /// and is stored under its own key.
        /// </summary>
        public DateTime CreateDate
        {
            get { return FieldDictionary["CreateDate"].Value; }
            set { FieldDictionary["CreateDate"].Value = value; }
        }

        [TimeType()]
        public DateTime CreateTime
        {
            get { return FieldDictionary["CreateTime"].Value; }
            set { FieldDictionary["CreateTime"].Value = value; }
        }

        /// <summary>
        /// UpdateDate and UpdateTime split the last update the same way CreateDate and CreateTime
        /// split creation, one untagged DateTime and one tagged with TimeType.
        /// </summary>
        public DateTime UpdateDate
        {
            get { return FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = value; }
        }

        [TimeType()]
        public DateTime UpdateTime
        {
            get { return FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }

        public string DataSource
        {
            get { return FieldDictionary["DataSource"].Value; }
            set { FieldDictionary["DataSource"].Value = value; }

        }

        /// <summary>
        /// The U_ prefixed properties from here on use the same key pattern, with the prefix kept
        /// in the dictionary key.
        /// </summary>
        public string U_MICode
        {
            get { return FieldDictionary["U_MICode"].Value; }
            set { FieldDictionary["U_MICode"].Value = value; }
        }

        public string U_MIName
        {
            get { return FieldDictionary["U_MIName"].Value; }
            set { FieldDictionary["U_MIName"].Value = value; }
        }

        public string U_ProblemCode
        {
            get { return FieldDictionary["U_ProblemCode"].Value; }
            set { FieldDictionary["U_ProblemCode"].Value = value; }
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
        
        public string U_TemplateMO
        {
            get { return FieldDictionary["U_TemplateMO"].Value; }
            set { FieldDictionary["U_TemplateMO"].Value = value; }
        }

        /// <summary>
        /// EnumType pairs the integers 1 and 2 with the codes "Y" and "N" by position; its third
        /// argument, 2, lines up with the pair 2 and "N", which matches the DefaultValue of No.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_MIExclude
        {
            get { return FieldDictionary["U_MIExclude"].Value; }
            set { FieldDictionary["U_MIExclude"].Value = value; }
        }

        /// <summary>
        /// Same mapping and default as U_MIExclude: 1 and "Y", 2 and "N", with No as the
        /// DefaultValue.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_MODependent
        {
            get { return FieldDictionary["U_MODependent"].Value; }
            set { FieldDictionary["U_MODependent"].Value = value; }
        }

        public string U_JobScope
        {
            get { return FieldDictionary["U_JobScope"].Value; }
            set { FieldDictionary["U_JobScope"].Value = value; }
        }

        /// <summary>
        /// The six integers map by position onto six codes, so 3 goes with "CR"; the third
        /// argument, 3, selects that pair, which lines up with the DefaultValue of
        /// ChangeOverRequest.
        /// </summary>
        [DefaultValue(MaintenanceOrderType.ChangeOverRequest)]
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6 }, new string[] { "MR", "SR", "CR", "NR", "BR", "PR" }, 3)]
        public MaintenanceOrderType U_MOType
        {
            get { return FieldDictionary["U_MOType"].Value; }
            set { FieldDictionary["U_MOType"].Value = value; }
        }

        /// <summary>
        /// Nine values map by position onto nine codes, so 1 goes with "WR" and 9 with "CN"; the
        /// third argument, 1, lines up with the DefaultValue of WorkRequest.
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" }, 1)]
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
        /// U_Duration and U_HoursPerDay are TimeSpan values tagged with TimeSpanType rather than
        /// DateTime values.
        /// </summary>
        [TimeSpanType()]
        public TimeSpan U_Duration
        {
            get { return FieldDictionary["U_Duration"].Value; }
            set { FieldDictionary["U_Duration"].Value = value; }
        }

        [TimeSpanType()]
        public TimeSpan U_HoursPerDay
        {
            get { return FieldDictionary["U_HoursPerDay"].Value; }
            set { FieldDictionary["U_HoursPerDay"].Value = value; }
        }

        /// <summary>
        /// The scheduled start and end are each split into a date field and a TimeType time field;
        /// the setters store any value, so nothing here keeps the end after the start.
        /// </summary>
        public DateTime U_SchStartDate
        {
            get { return FieldDictionary["U_SchStartDate"].Value; }
            set { FieldDictionary["U_SchStartDate"].Value = value; }
        }


        public DateTime U_SchEndDate
        {
            get { return FieldDictionary["U_SchEndDate"].Value; }
            set { FieldDictionary["U_SchEndDate"].Value = value; }
        }

        /// <summary>
        /// Tagged with TimeType, like CreateTime, and pairs with U_SchStartDate to give the
        /// scheduled start.
        /// </summary>
        [TimeType()]
        public DateTime U_SchStartTime
        {
            get { return FieldDictionary["U_SchStartTime"].Value; }
            set { FieldDictionary["U_SchStartTime"].Value = value; }
        }

        [TimeType()]
        public DateTime U_SchEndTime
        {
            get { return FieldDictionary["U_SchEndTime"].Value; }
            set { FieldDictionary["U_SchEndTime"].Value = value; }
        }

        public string U_MILocation
        {
            get { return FieldDictionary["U_MILocation"].Value; }
            set { FieldDictionary["U_MILocation"].Value = value; }
        }

        public string U_SourceMO
        {
            get { return FieldDictionary["U_SourceMO"].Value; }
            set { FieldDictionary["U_SourceMO"].Value = value; }
        }

        public string U_Dependence
        {
            get { return FieldDictionary["U_Dependence"].Value; }
            set { FieldDictionary["U_Dependence"].Value = value; }
        }

        public string U_PMSchedule
        {
            get { return FieldDictionary["U_PMSchedule"].Value; }
            set { FieldDictionary["U_PMSchedule"].Value = value; }
        }

        /// <summary>
        /// Three integers map onto "F", "V" and "D"; the third argument, 1, picks 1 and "F", which
        /// lines up with the DefaultValue of Fixed.
        /// </summary>
        [DefaultValue(PMScheduleType.Fixed)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "F", "V", "D" }, 1)]
        public PMScheduleType U_PmSchType
        {
            get { return FieldDictionary["U_PmSchType"].Value; }
            set { FieldDictionary["U_PmSchType"].Value = value; }
        }

        /// <summary>
        /// U_PmSchLineId is stored as an int, unlike U_PMSchedule, which is a string.
        /// </summary>
        public int U_PmSchLineId
        {
            get { return FieldDictionary["U_PmSchLineId"].Value; }
            set { FieldDictionary["U_PmSchLineId"].Value = value; }
        }

        public DateTime U_PmSchTriggerDate
        {
            get { return FieldDictionary["U_PmSchTriggerDate"].Value; }
            set { FieldDictionary["U_PmSchTriggerDate"].Value = value; }
        }
    }
}
