/*
 * Gives typed read and write access to a maintenance order's scheduling triggers, reporting and
 * assignment details, status milestones, material list and free-text notes. Each property reads
 * and writes only the FieldDictionary entry whose key is spelled exactly like the property name,
 * with no checks, conversions or side effects of its own. Because the accessors touch no other
 * entry, no call order is needed and setting one field never updates a related one. Attributes on
 * some properties describe how the value is stored: TimeType marks time-of-day halves, and
 * EnumType maps enum codes to stored letters.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using System;


namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        /// <summary>
        /// The scheduling moment is split across separate date and time entries, and this is the
        /// time half; the FieldDictionary key must keep matching the property name, since nothing
        /// else links the two.
        /// </summary>
        [TimeType]
        public DateTime U_PmSchTriggerTime { get { return FieldDictionary["U_PmSchTriggerTime"].Value; } set { FieldDictionary["U_PmSchTriggerTime"].Value = value; } }

        /// <summary>
        /// The date half of the required moment; its time lives in U_PmSchRequiredTime, and writing
        /// one leaves the other unchanged, so callers set both.
        /// </summary>
        public DateTime U_PmSchRequiredDate { get { return FieldDictionary["U_PmSchRequiredDate"].Value; } set { FieldDictionary["U_PmSchRequiredDate"].Value = value; } }

        /// <summary>
        /// TimeType marks this DateTime as a time of day. Callers should read only its time part
        /// and take the day from U_PmSchRequiredDate.
        /// </summary>
        [TimeType]
        public DateTime U_PmSchRequiredTime
        {
            get
            {
                return FieldDictionary["U_PmSchRequiredTime"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchRequiredTime"].Value = value;
            }
        }

        /// <summary>
        /// Numeric trigger held as a double. Nothing here ties it to U_PmSchMeterUnit, so a caller
        /// comparing values must take care of units.
        /// </summary>
        public double U_PmSchTriggerValue
        {
            get
            {
                return FieldDictionary["U_PmSchTriggerValue"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchTriggerValue"].Value = value;
            }
        }

        /// <summary>
        /// Sits beside U_PmSchTriggerValue the way the required date and time sit beside the
        /// trigger time. Values pass through unchanged, including zero or negative numbers.
        /// </summary>
        public double U_PmSchRequiredValue
        {
            get
            {
                return FieldDictionary["U_PmSchRequiredValue"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchRequiredValue"].Value = value;
            }
        }

        /// <summary>
        /// Plain string with no allowed-value list, unlike the enum-backed flags below, so any
        /// text, including empty or null, goes straight to the dictionary.
        /// </summary>
        public string U_PmSchEMType
        {
            get
            {
                return FieldDictionary["U_PmSchEMType"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchEMType"].Value = value;
            }
        }

        public string U_PmSchMeterUnit
        {
            get
            {
                return FieldDictionary["U_PmSchMeterUnit"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchMeterUnit"].Value = value;
            }
        }

        /// <summary>
        /// The int and string arrays line up by position, so 1 pairs with "Y" and 2 with "N". The
        /// trailing 2 is the code listed against "N", in step with the DefaultValue of No.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_PmSchTimeBased
        {
            get
            {
                return FieldDictionary["U_PmSchTimeBased"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchTimeBased"].Value = value;
            }
        }

        /// <summary>
        /// Uses the same Y/N mapping and No default as U_PmSchTimeBased. The setter does not clear
        /// or check that flag, so both can be Yes at once.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_PmSchMeterBased
        {
            get
            {
                return FieldDictionary["U_PmSchMeterBased"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchMeterBased"].Value = value;
            }
        }

        /// <summary>
        /// Same two-code Y/N mapping as the other Yes/No flags. Changing the arrays here without
        /// changing the others would make their stored letters differ.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_PmSchExclude
        {
            get
            {
                return FieldDictionary["U_PmSchExclude"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchExclude"].Value = value;
            }
        }

        /// <summary>
        /// Five codes pair by position with five letters, 1 with "N", 2 with "T" and so on up to 5
        /// with "F". The trailing 1 is the code paired with "N", in step with the DefaultValue of
        /// None.
        /// </summary>
        [System.ComponentModel.DefaultValue(PMTriggeredBy.None)]
        [EnumType(new int[] { 1, 2, 3, 4, 5 }, new string[] { "N", "T", "M", "B", "F" }, 1)]
        public PMTriggeredBy U_PmSchTriggeredBy
        {
            get
            {
                return FieldDictionary["U_PmSchTriggeredBy"].Value;
            }

            set
            {
                FieldDictionary["U_PmSchTriggeredBy"].Value = value;
            }
        }

        /// <summary>
        /// Stored as free text. Nothing here checks that the value names an existing order.
        /// </summary>
        public string U_SourceMOR
        {
            get
            {
                return FieldDictionary["U_SourceMOR"].Value;
            }

            set
            {
                FieldDictionary["U_SourceMOR"].Value = value;
            }
        }

        /// <summary>
        /// Kept as a string rather than a number or time span, so any formatting or parsing is left
        /// to callers.
        /// </summary>
        public string U_Downtime
        {
            get
            {
                return FieldDictionary["U_Downtime"].Value;
            }

            set
            {
                FieldDictionary["U_Downtime"].Value = value;
            }
        }

        /// <summary>
        /// Another Y/N flag with the 1/2 codes and a No default, independent of the scheduling
        /// flags above.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Warranty
        {
            get
            {
                return FieldDictionary["U_Warranty"].Value;
            }

            set
            {
                FieldDictionary["U_Warranty"].Value = value;
            }
        }

        /// <summary>
        /// Unlike U_ReportedBy and the assignment fields, this has no paired date or time entry
        /// here.
        /// </summary>
        public string U_CreatedBy
        {
            get
            {
                return FieldDictionary["U_CreatedBy"].Value;
            }

            set
            {
                FieldDictionary["U_CreatedBy"].Value = value;
            }
        }

        public string U_ReportedBy
        {
            get
            {
                return FieldDictionary["U_ReportedBy"].Value;
            }

            set
            {
                FieldDictionary["U_ReportedBy"].Value = value;
            }
        }

        /// <summary>
        /// Date half of the report moment; U_ReportTime holds the time of day, and the two are
        /// written independently.
        /// </summary>
        public DateTime U_ReportDate
        {
            get
            {
                return FieldDictionary["U_ReportDate"].Value;
            }

            set
            {
                FieldDictionary["U_ReportDate"].Value = value;
            }
        }

        /// <summary>
        /// TimeType time half of the report moment. The same date-plus-time pattern repeats for the
        /// status, closing, finishing, cancelling and testing milestones below.
        /// </summary>
        [TimeType]
        public DateTime U_ReportTime
        {
            get
            {
                return FieldDictionary["U_ReportTime"].Value;
            }

            set
            {
                FieldDictionary["U_ReportTime"].Value = value;
            }
        }

        public string U_AssignedBy
        {
            get
            {
                return FieldDictionary["U_AssignedBy"].Value;
            }

            set
            {
                FieldDictionary["U_AssignedBy"].Value = value;
            }
        }

        public string U_AssignedTo
        {
            get
            {
                return FieldDictionary["U_AssignedTo"].Value;
            }

            set
            {
                FieldDictionary["U_AssignedTo"].Value = value;
            }
        }

        /// <summary>
        /// Together with U_StatusTime, this holds when the status was last set. Nothing here
        /// updates it automatically when other fields change.
        /// </summary>
        public DateTime U_StatusDate
        {
            get
            {
                return FieldDictionary["U_StatusDate"].Value;
            }

            set
            {
                FieldDictionary["U_StatusDate"].Value = value;
            }
        }

        [TimeType]
        public DateTime U_StatusTime
        {
            get
            {
                return FieldDictionary["U_StatusTime"].Value;
            }

            set
            {
                FieldDictionary["U_StatusTime"].Value = value;
            }
        }

        /// <summary>
        /// Closing moment, split into date and time like the others. Nothing here checks its order
        /// against the finishing or cancelling moments.
        /// </summary>
        public DateTime U_ClosingDate
        {
            get
            {
                return FieldDictionary["U_ClosingDate"].Value;
            }

            set
            {
                FieldDictionary["U_ClosingDate"].Value = value;
            }
        }

        [TimeType]
        public DateTime U_ClosingTime
        {
            get
            {
                return FieldDictionary["U_ClosingTime"].Value;
            }

            set
            {
                FieldDictionary["U_ClosingTime"].Value = value;
            }
        }

        /// <summary>
        /// Finishing date, with its time of day in U_FinishingTime.
        /// </summary>
        public DateTime U_FinishingDate
        {
            get
            {
                return FieldDictionary["U_FinishingDate"].Value;
            }

            set
            {
                FieldDictionary["U_FinishingDate"].Value = value;
            }
        }

        [TimeType]
        public DateTime U_FinishingTime
        {
            get
            {
                return FieldDictionary["U_FinishingTime"].Value;
            }

            set
            {
                FieldDictionary["U_FinishingTime"].Value = value;
            }
        }

        /// <summary>
        /// Cancelling date, with its time of day in U_CancelingTime.
        /// </summary>
        public DateTime U_CancelingDate
        {
            get
            {
                return FieldDictionary["U_CancelingDate"].Value;
            }

            set
            {
                FieldDictionary["U_CancelingDate"].Value = value;
            }
        }

        [TimeType]
        public DateTime U_CancelingTime
        {
            get
            {
                return FieldDictionary["U_CancelingTime"].Value;
            }

            set
            {
                FieldDictionary["U_CancelingTime"].Value = value;
            }
        }

        /// <summary>
        /// Testing date, with its time of day in U_TestingTime. These are stored apart from the
        /// other milestone pairs, and each pair is independent.
        /// </summary>
        public DateTime U_TestingDate
        {
            get
            {
                return FieldDictionary["U_TestingDate"].Value;
            }

            set
            {
                FieldDictionary["U_TestingDate"].Value = value;
            }
        }

        [TimeType]
        public DateTime U_TestingTime
        {
            get
            {
                return FieldDictionary["U_TestingTime"].Value;
            }

            set
            {
                FieldDictionary["U_TestingTime"].Value = value;
            }
        }

        /// <summary>
        /// Free text passed through unchanged. No length limit is applied here.
        /// </summary>
        public string U_Memo
        {
            get
            {
                return FieldDictionary["U_Memo"].Value;
            }

            set
            {
                FieldDictionary["U_Memo"].Value = value;
            }
        }

        /// <summary>
        /// Code, name and class of the material list are three separate entries. Setting the code
        /// does not fill in the name or class, so callers keep all three in step.
        /// </summary>
        public string U_MaterialListCode
        {
            get
            {
                return FieldDictionary["U_MaterialListCode"].Value;
            }

            set
            {
                FieldDictionary["U_MaterialListCode"].Value = value;
            }
        }

        public string U_MaterialListName
        {
            get
            {
                return FieldDictionary["U_MaterialListName"].Value;
            }

            set
            {
                FieldDictionary["U_MaterialListName"].Value = value;
            }
        }

        public string U_MaterialListClass
        {
            get
            {
                return FieldDictionary["U_MaterialListClass"].Value;
            }

            set
            {
                FieldDictionary["U_MaterialListClass"].Value = value;
            }
        }

        /// <summary>
        /// Last of the pass-through text fields. Like every property in this class, its key string
        /// must keep matching the property name.
        /// </summary>
        public string U_Remarks
        {
            get
            {
                return FieldDictionary["U_Remarks"].Value;
            }

            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }
    }
}
