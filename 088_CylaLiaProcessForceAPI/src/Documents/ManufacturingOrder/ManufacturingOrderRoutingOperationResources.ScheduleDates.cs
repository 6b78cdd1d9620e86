/*
 * Exposes the stored columns of one resource line of a manufacturing-order routing operation as
 * typed properties. Each property reads and writes the FieldDictionary entry named by its own key
 * string. Run, setup, queue and stock each have a TimeSpan total, plus start and end moments that
 * are split into a date property and a separate TimeType-marked time property. Enum columns carry
 * EnumType attributes that pair numeric values with stored letter codes. ReceiptedQuantity is the
 * only member not backed by FieldDictionary, and BaseResourceLine reads and writes the same key as
 * U_BaseRscLine.
 */
using System;
using System.ComponentModel;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrderRoutingOperationResources : ChildBeans, IManufacturingOrderRoutingOperationResources
    {
        /// <summary>
        /// The key string repeats the property name, so renaming one without the other detaches the
        /// property from its column; the same holds for every property below.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_RunTotal
        {
            get { return FieldDictionary["U_RunTotal"].Value; }
            set { FieldDictionary["U_RunTotal"].Value = value; }
        }

        [TimeSpanType]
        public TimeSpan U_SetupTotal
        {
            get { return FieldDictionary["U_SetupTotal"].Value; }
            set { FieldDictionary["U_SetupTotal"].Value = value; }
        }

        [TimeSpanType]
        public TimeSpan U_QueueTotal
        {
            get { return FieldDictionary["U_QueueTotal"].Value; }
            set { FieldDictionary["U_QueueTotal"].Value = value; }
        }

        [TimeSpanType]
        public TimeSpan U_StockTotal
        {
            get { return FieldDictionary["U_StockTotal"].Value; }
            set { FieldDictionary["U_StockTotal"].Value = value; }
        }

        /// <summary>
        /// A phase's start or end moment is held as two values: this date and the TimeType-marked
        /// time after it, so code that needs the full moment must read both.
        /// </summary>
        public DateTime U_RunStartDate
        {
            get { return FieldDictionary["U_RunStartDate"].Value; }
            set { FieldDictionary["U_RunStartDate"].Value = value; }
        }
        /// <summary>
        /// TimeType marks this DateTime as the time-of-day half of the run start, paired with
        /// U_RunStartDate.
        /// </summary>
        [TimeType]
        public DateTime U_RunStartTime
        {
            get { return FieldDictionary["U_RunStartTime"].Value; }
            set { FieldDictionary["U_RunStartTime"].Value = value; }
        }
        public DateTime U_SetupStartDate
        {
            get { return FieldDictionary["U_SetupStartDate"].Value; }
            set { FieldDictionary["U_SetupStartDate"].Value = value; }
        }
        [TimeType]
        public DateTime U_SetupStartTime
        {
            get { return FieldDictionary["U_SetupStartTime"].Value; }
            set { FieldDictionary["U_SetupStartTime"].Value = value; }
        }
        public DateTime U_QueueStartDate
        {
            get { return FieldDictionary["U_QueueStartDate"].Value; }
            set { FieldDictionary["U_QueueStartDate"].Value = value; }
        }
        [TimeType]
        public DateTime U_QueueStartTime
        {
            get { return FieldDictionary["U_QueueStartTime"].Value; }
            set { FieldDictionary["U_QueueStartTime"].Value = value; }
        }
        public DateTime U_StockStartDate
        {
            get { return FieldDictionary["U_StockStartDate"].Value; }
            set { FieldDictionary["U_StockStartDate"].Value = value; }
        }
        [TimeType]
        public DateTime U_StockStartTime
        {
            get { return FieldDictionary["U_StockStartTime"].Value; }
            set { FieldDictionary["U_StockStartTime"].Value = value; }
        }
        /// <summary>
        /// The end moments mirror the start ones, one date and one TimeType time per phase, so each
        /// phase uses four properties in all.
        /// </summary>
        public DateTime U_RunEndDate
        {
            get { return FieldDictionary["U_RunEndDate"].Value; }
            set { FieldDictionary["U_RunEndDate"].Value = value; }
        }
        [TimeType]
        public DateTime U_RunEndTime
        {
            get { return FieldDictionary["U_RunEndTime"].Value; }
            set { FieldDictionary["U_RunEndTime"].Value = value; }
        }
        public DateTime U_SetupEndDate
        {
            get { return FieldDictionary["U_SetupEndDate"].Value; }
            set { FieldDictionary["U_SetupEndDate"].Value = value; }
        }
        [TimeType]
        public DateTime U_SetupEndTime
        {
            get { return FieldDictionary["U_SetupEndTime"].Value; }
            set { FieldDictionary["U_SetupEndTime"].Value = value; }
        }
        public DateTime U_QueueEndDate
        {
            get { return FieldDictionary["U_QueueEndDate"].Value; }
            set { FieldDictionary["U_QueueEndDate"].Value = value; }
        }
        [TimeType]
        public DateTime U_QueueEndTime
        {
            get { return FieldDictionary["U_QueueEndTime"].Value; }
            set { FieldDictionary["U_QueueEndTime"].Value = value; }
        }
        public DateTime U_StockEndDate
        {
            get { return FieldDictionary["U_StockEndDate"].Value; }
            set { FieldDictionary["U_StockEndDate"].Value = value; }
        }
        [TimeType]
        public DateTime U_StockEndTime        
        {
            get { return FieldDictionary["U_StockEndTime"].Value; }
            set { FieldDictionary["U_StockEndTime"].Value = value; }
        }
        /// <summary>
        /// EnumType pairs 1 with "M" and 2 with "B"; the trailing 1 selects the first pair.
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "M", "B" }, 1)]
        public IssueType U_IssueType
        {
            get { return FieldDictionary["U_IssueType"].Value; }
            set { FieldDictionary["U_IssueType"].Value = value; }
        }
        /// <summary>
        /// The trailing 1 in EnumType selects the "Y" pair, which agrees with the DefaultValue of
        /// Yes.
        /// </summary>
        [DefaultValue(YesNoType.Yes)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public YesNoType U_Active
        {
            get { return FieldDictionary["U_Active"].Value; }
            set { FieldDictionary["U_Active"].Value = value; }
        }
        /// <summary>
        /// Stored as a double, so fractional quantities pass through without rounding.
        /// </summary>
        public double U_Qty
        {
            get { return FieldDictionary["U_Qty"].Value; }
            set { FieldDictionary["U_Qty"].Value = value; }
        }
        /// <summary>
        /// U_BaseRscLine shares its key with BaseResourceLine, so a write through either property
        /// is visible through the other.
        /// </summary>
        public int U_BaseRscLine
        {
            get { return FieldDictionary["U_BaseRscLine"].Value; }
            set { FieldDictionary["U_BaseRscLine"].Value = value; }
        }
        /// <summary>
        /// This is an auto-property rather than a FieldDictionary entry, so its value stays on the
        /// object and is not among the column values the other properties expose.
        /// </summary>
        public double ReceiptedQuantity { get; set; }
        public string U_Project
        {
            get { return FieldDictionary["U_Project"].Value; }
            set { FieldDictionary["U_Project"].Value = value; }
        }

        /// <summary>
        /// The five OcrCode columns follow the same pattern and differ only by key; each is a
        /// string taken as stored, with no check on its contents.
        /// </summary>
        public string U_OcrCode
        {
            get { return FieldDictionary["U_OcrCode"].Value; }
            set { FieldDictionary["U_OcrCode"].Value = value; }
        }

        public string U_OcrCode2
        {
            get { return FieldDictionary["U_OcrCode2"].Value; }
            set { FieldDictionary["U_OcrCode2"].Value = value; }
        }

        public string U_OcrCode3
        {
            get { return FieldDictionary["U_OcrCode3"].Value; }
            set { FieldDictionary["U_OcrCode3"].Value = value; }
        }

        public string U_OcrCode4
        {
            get { return FieldDictionary["U_OcrCode4"].Value; }
            set { FieldDictionary["U_OcrCode4"].Value = value; }
        }

        public string U_OcrCode5
        {
            get { return FieldDictionary["U_OcrCode5"].Value; }
            set { FieldDictionary["U_OcrCode5"].Value = value; }
        }
        /// <summary>
        /// The trailing 2 selects the "N" pair, which agrees with the DefaultValue of No, so a new
        /// line starts unfrozen while U_Active starts as Yes.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Freeze
        {
            get { return FieldDictionary["U_Freeze"].Value; }
            set { FieldDictionary["U_Freeze"].Value = value; }
        }

        /// <summary>
        /// This is a second name for the U_BaseRscLine column: both getters return the same entry.
        /// For example, setting BaseResourceLine to 3 makes U_BaseRscLine return 3.
        /// </summary>
        public int BaseResourceLine
        {
            get { return FieldDictionary["U_BaseRscLine"].Value; }
            set { FieldDictionary["U_BaseRscLine"].Value = value; }
        }

    }
}
