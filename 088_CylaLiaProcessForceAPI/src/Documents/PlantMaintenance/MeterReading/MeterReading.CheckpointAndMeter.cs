/*
 * Exposes the meter-reading document's user fields and its child table as typed properties, each
 * stored in the inherited FieldDictionary under a key equal to the property's name. Getters and
 * setters do no checks of their own: reading converts the stored Value to the declared type, and
 * writing replaces it. Enum-typed fields carry a DefaultValue and an EnumType attribute whose two
 * arrays line up integers with short codes by position. Inheritences reaches the child collection
 * "CT_PF_MRD1" through Childs, and a private nested class groups the numbers of a physical meter
 * reading.
 */
using System;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
  internal partial class MeterReading : UDOBean, IMeterReading
  {


        /// <summary>
        /// Line number of the maintenance order checklist line this reading refers to;
        /// MatchesChecklistLine compares it with IChecklist.U_LineNum, so both must use the same
        /// numbering.
        /// </summary>
        public int U_MaintenanceOrderCheckpointLineNum
        {
            // Value is returned as int with no cast, so the conversion is resolved at run time; a
            // stored value that cannot become an int fails when read here, not when it was set.
            get { return FieldDictionary["U_MaintenanceOrderCheckpointLineNum"].Value; }
            set
            {
                // The key string must match the getter's key exactly, or the setter would write
                // one field while the getter reads another; every property below follows the same
                // pattern.
                FieldDictionary["U_MaintenanceOrderCheckpointLineNum"].Value = value;
            }
        }

        public string U_FollowUpMaintenanceOrder
        {
            get { return FieldDictionary["U_FollowUpMaintenanceOrder"].Value; }
            set
            {
                FieldDictionary["U_FollowUpMaintenanceOrder"].Value = value;
            }
        }

        public DateTime U_Date
        {
            get { return FieldDictionary["U_Date"].Value; }
            set
            {
                FieldDictionary["U_Date"].Value = value;
            }
        }

        /// <summary>
        /// Holds its own DateTime under the TimeType attribute, kept as a field separate from
        /// U_Date, which carries no such attribute.
        /// </summary>
        [TimeType]
        public DateTime U_Time
        {
            get { return FieldDictionary["U_Time"].Value; }
            set
            {
                FieldDictionary["U_Time"].Value = value;
            }
        }

        public string U_PhysicalMICode
        {
            get { return FieldDictionary["U_PhysicalMICode"].Value; }
            set
            {
                FieldDictionary["U_PhysicalMICode"].Value = value;
            }
        }

        /// <summary>
        /// The arrays line up by position: 1 sits beside "E" and 2 beside "P". The third argument,
        /// 1, is the integer in first position.
        /// </summary>
        [DefaultValue(Meter.Effective)]
        [EnumType(new[] { 1, 2 }, new[] { "E", "P" }, 1)]
        public Meter U_Meter
        {
            get { return FieldDictionary["U_Meter"].Value; }
            set
            {
                FieldDictionary["U_Meter"].Value = value;
            }
        }

        public string U_MeterType
        {
            get { return FieldDictionary["U_MeterType"].Value; }
            set
            {
                FieldDictionary["U_MeterType"].Value = value;
            }
        }

        public string U_MeterUnit
        {
            get { return FieldDictionary["U_MeterUnit"].Value; }
            set
            {
                FieldDictionary["U_MeterUnit"].Value = value;
            }
        }

        /// <summary>
        /// Five integers for five codes, e.g. 3 sits beside "PR"; the third argument 1 is the
        /// integer beside "ST", the code in first position.
        /// </summary>
        [DefaultValue(MeterReadingStatus.Started)]
        [EnumType(new[] { 1, 2, 3, 4, 5 }, new[] { "ST", "CA", "PR", "CL", "CN" }, 1)]
        public MeterReadingStatus U_Status
        {
            get { return FieldDictionary["U_Status"].Value; }
            set
            {
                FieldDictionary["U_Status"].Value = value;
            }
        }

        public string U_CheckCode
        {
            get { return FieldDictionary["U_CheckCode"].Value; }
            set
            {
                FieldDictionary["U_CheckCode"].Value = value;
            }
        }

        public string U_CheckScope
        {
            get { return FieldDictionary["U_CheckScope"].Value; }
            set
            {
                FieldDictionary["U_CheckScope"].Value = value;
            }
        }

        [DefaultValue(CheckpointType.ChecklistItem)]
        [EnumType(new[] { 1, 2, 3, 4, 5, 6 }, new[] { "CI", "QS", "QN", "QL", "IN", "MR" }, 1)]
        public CheckpointType U_CheckpointType
        {
            get { return FieldDictionary["U_CheckpointType"].Value; }
            set
            {
                FieldDictionary["U_CheckpointType"].Value = value;
            }
        }

        public string U_FindCode
        {
            get { return FieldDictionary["U_FindCode"].Value; }
            set
            {
                FieldDictionary["U_FindCode"].Value = value;
            }
        }

        /// <summary>
        /// Here the third argument is 2, the integer beside "N", while DefaultValue names No;
        /// U_Done, U_FollowUp and U_IsCorrection repeat this exact pair of attributes.
        /// </summary>
        [DefaultValue(Enumerators.YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public Enumerators.YesNoType U_RequiredEntry
        {
            get { return FieldDictionary["U_RequiredEntry"].Value; }
            set
            {
                FieldDictionary["U_RequiredEntry"].Value = value;
            }
        }

        [DefaultValue(Enumerators.YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public Enumerators.YesNoType U_Done
        {
            get { return FieldDictionary["U_Done"].Value; }
            set
            {
                FieldDictionary["U_Done"].Value = value;
            }
        }

        [DefaultValue(Enumerators.YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public Enumerators.YesNoType U_FollowUp
        {
            get { return FieldDictionary["U_FollowUp"].Value; }
            set
            {
                FieldDictionary["U_FollowUp"].Value = value;
            }
        }

        /// <summary>
        /// Unlike the other enum fields, these integers start at 0, and the third argument 0 sits
        /// beside "H", the first code.
        /// </summary>
        [DefaultValue(FollowUpSource.Header)]
        [EnumType(new[] { 0, 1, 2, 3 }, new[] { "H", "F", "V", "A" }, 0)]
        public FollowUpSource U_SourceFollowUp
        {
            get { return FieldDictionary["U_SourceFollowUp"].Value; }
            set
            {
                FieldDictionary["U_SourceFollowUp"].Value = value;
            }
        }

        [DefaultValue(Enumerators.YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public Enumerators.YesNoType U_IsCorrection
        {
            get { return FieldDictionary["U_IsCorrection"].Value; }
            set
            {
                FieldDictionary["U_IsCorrection"].Value = value;
            }
        }

        public string U_TemplateMainOrder
        {
            get { return FieldDictionary["U_TemplateMainOrder"].Value; }
            set
            {
                FieldDictionary["U_TemplateMainOrder"].Value = value;
            }
        }

        /// <summary>
        /// Nine integers match nine two-letter codes, e.g. 5 sits beside "ST" and 9 beside "CN".
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" }, 1)]
        public MaintenanceOrderStatus U_MainOrderStatus
        {
            get { return FieldDictionary["U_MainOrderStatus"].Value; }
            set
            {
                FieldDictionary["U_MainOrderStatus"].Value = value;
            }
        }

        public string U_MainOrderPriority
        {
            get { return FieldDictionary["U_MainOrderPriority"].Value; }
            set
            {
                FieldDictionary["U_MainOrderPriority"].Value = value;
            }
        }

        public string U_Memo
        {
            get { return FieldDictionary["U_Memo"].Value; }
            set
            {
                FieldDictionary["U_Memo"].Value = value;
            }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }

        /// <summary>
        /// These codes are three letters long, e.g. 2 sits beside "MIM"; the third argument 1 is
        /// the integer beside "OTH".
        /// </summary>
        [DefaultValue(CreatedFromType.Other)]
        [EnumType(new[] { 1, 2, 3, 4, 5 }, new[] { "OTH", "MIM", "MIS", "MIC", "MOC" }, 1)]
        public CreatedFromType U_CreatedFromType
        {
            get { return FieldDictionary["U_CreatedFromType"].Value; }
            set
            {
                FieldDictionary["U_CreatedFromType"].Value = value;
            }
        }

        /// <summary>
        /// Reading values are stored as double, so comparisons between this,
        /// U_CalculatedCurrentReading and U_MaxValue are subject to floating-point rounding.
        /// </summary>
        public double U_LastReading
        {
            get { return FieldDictionary["U_LastReading"].Value; }
            set
            {
                FieldDictionary["U_LastReading"].Value = value;
            }
        }

        public string U_LastReadingDocument
        {
            get { return FieldDictionary["U_LastReadingDocument"].Value; }
            set
            {
                FieldDictionary["U_LastReadingDocument"].Value = value;
            }
        }

        public double U_CalculatedCurrentReading
        {
            get { return FieldDictionary["U_CalculatedCurrentReading"].Value; }
            set
            {
                FieldDictionary["U_CalculatedCurrentReading"].Value = value;
            }
        }

        /// <summary>
        /// Whole-number counter, read and written as int through the same run-time conversion as
        /// the other fields.
        /// </summary>
        public int U_NumberTurnsOver
        {
            get { return FieldDictionary["U_NumberTurnsOver"].Value; }
            set
            {
                FieldDictionary["U_NumberTurnsOver"].Value = value;
            }
        }

        public int U_ReadingsOrder
        {
            get { return FieldDictionary["U_ReadingsOrder"].Value; }
            set
            {
                FieldDictionary["U_ReadingsOrder"].Value = value;
            }
        }

        /// <summary>
        /// A double like the reading fields, so it can be compared directly with U_LastReading and
        /// U_CalculatedCurrentReading.
        /// </summary>
        public double U_MaxValue
        {
            get { return FieldDictionary["U_MaxValue"].Value; }
            set
            {
                FieldDictionary["U_MaxValue"].Value = value;
            }
        }



        public IInheritence Inheritences
        {
            get
            {
                // The as cast yields null, not an exception, when the current child does not
                // implement IInheritence.
                return Childs["CT_PF_MRD1"].CurrentChild as IInheritence;
            }
            set
            {
                // A value that is not a ChildBeans becomes null through the as cast, so the child
                // slot is then set to null rather than rejected.
                Childs["CT_PF_MRD1"].CurrentChild = value as ChildBeans;
            }
        }

        /// <summary>
        /// Predicate for searching checklist lines: it is true only for the line whose U_LineNum
        /// equals this reading's U_MaintenanceOrderCheckpointLineNum, so duplicate line numbers
        /// would all match.
        /// </summary>
        private bool MatchesChecklistLine(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist x) => x.U_LineNum == U_MaintenanceOrderCheckpointLineNum;
    
        /// <summary>
        /// Private holder for one physical meter's figures, visible only inside MeterReading; it
        /// reads and writes nothing in FieldDictionary by itself.
        /// </summary>
        private class PhysicalMeterCharacteristics
        {
            public double ReadingValue { get; set; }
            public double TotalUsage { get; set; }
            public double CurrentUsage { get; set; }
            public double MaxMeterValue { get; set; }
            public string ReadingDocNo { get; set; }
            public double InputCurrentValue { get; set; }
            public int NumberTurnsOver { get; set; }
            public PhysicalMeterCharacteristics()
            {
                // The chained assignment sets all five doubles to zero, giving a known starting
                // state before any figure is filled in.
                ReadingValue = TotalUsage = CurrentUsage = MaxMeterValue = InputCurrentValue = 0.0d;
                NumberTurnsOver = 0;
                // Starts as an empty string rather than null, so string operations on the document
                // number need no null check.
                ReadingDocNo = string.Empty;
            }
        }
    }
}
