/*
 * Models one quality control test document and its line collections for the app engine's OData
 * layer. QualityControlTest2 is the header, keyed by DocEntry, and nine Contained lists hold its
 * test results, item properties, batches, multiple results, serial numbers, defects, resources,
 * items and attachments. Each line type is keyed by U_LineNum. Properties marked ReadOnly are
 * system fields such as document number and log instance, while the U_ fields are the editable
 * data. Every Clone here is a MemberwiseClone, so a cloned header shares the same List instances
 * as its source.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;


    /// <summary>
    /// Header of the test document. Nullable U_ properties tell a value that was never set (null)
    /// apart from zero or a real enum value, whereas non-nullable system fields such as DocNum read
    /// 0 until filled.
    /// </summary>
    public class QualityControlTest2 : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Key of the header. ReadOnly only marks it in component metadata; the public setter still
        /// accepts assignment from code.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public int DocNum { get; set; }

        [ReadOnly(true)]
        public int Period { get; set; }

        [ReadOnly(true)]
        public int Instance { get; set; }

        /// <summary>
        /// Unlike the other numbering fields, Series is nullable and not ReadOnly, so a caller may
        /// supply it or leave it null.
        /// </summary>
        public int? Series { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        [ReadOnly(true)]
        public string Status { get; set; }

        public string U_PFVersion { get; set; }

        public string U_PFDBVersion { get; set; }

        /// <summary>
        /// These are optional numeric references; the batch, defect and serial number lines each
        /// carry their own U_QcTestNo as well.
        /// </summary>
        public int? U_QcTestNo { get; set; }

        public int? U_QcPoolNo { get; set; }

        public string U_TestProtocolNo { get; set; }

        public string U_Description { get; set; }

        public string U_ItemCode { get; set; }

        public string U_ItemName { get; set; }

        public string U_ItemUoM { get; set; }

        public string U_RevCode { get; set; }

        public string U_WhsCode { get; set; }

        public string U_BinCode { get; set; }

        public int? U_ComplaintNo { get; set; }

        public string U_PrjCode { get; set; }

        public string U_InsCode { get; set; }

        public string U_ElectronicSign { get; set; }

        /// <summary>
        /// Document status and test status are typed enums here, while the pool model stores its
        /// fields of the same names as plain strings.
        /// </summary>
        public QCDocumentStatus? U_Status { get; set; }

        /// <summary>
        /// U_OnHold, U_WaitingNcmr and U_Closed are dates, not flags; null means no date is
        /// recorded for that state.
        /// </summary>
        public DateTime? U_OnHold { get; set; }

        public DateTime? U_WaitingNcmr { get; set; }

        public DateTime? U_Closed { get; set; }

        public QCTestStatus? U_TestStatus { get; set; }

        public DateTime? U_PassFailDate { get; set; }

        public string U_TransType { get; set; }

        /// <summary>
        /// U_SampleSize is a double, while the sample count and the acceptance and rejection
        /// numbers are whole counts.
        /// </summary>
        public double? U_SampleSize { get; set; }

        public int? U_SampleId { get; set; }

        public int? U_NumberOfSamples { get; set; }

        public int? U_AcceptanceNumber { get; set; }

        public int? U_RejectionNumber { get; set; }

        public string U_RefersTo { get; set; }

        /// <summary>
        /// Yes/no options use the nullable YesNoType, so null is a third state distinct from either
        /// choice.
        /// </summary>
        public YesNoType? U_AutoCreate { get; set; }

        public YesNoType? U_CreateQCTestPool { get; set; }

        public YesNoType? U_ParamsFromQPlan { get; set; }

        public YesNoType? U_AcReObligatory { get; set; }

        public YesNoType? U_LinkSNsBatchesAuto { get; set; }

        public string U_UoM { get; set; }

        /// <summary>
        /// Passed and defect quantities are independent nullable doubles; this class holds them
        /// without checking them against U_SampleSize.
        /// </summary>
        public double? U_PassedQty { get; set; }

        public double? U_DefectQty { get; set; }

        public string U_InvMove { get; set; }

        public string U_Ncmr { get; set; }

        public string U_NcmrInsCode { get; set; }

        public int? U_NcmrNo { get; set; }

        public string U_Remarks { get; set; }

        public string U_Instructions { get; set; }

        public string U_BpCode { get; set; }

        public int? U_MnfOrder { get; set; }

        public string U_MnfOprCode { get; set; }

        public string U_Footer { get; set; }

        public string U_Header { get; set; }

        public QCTestOrigin? U_Origin { get; set; }

        /// <summary>
        /// Contained makes the OData model expose these lines only through their parent test, so a
        /// line's U_LineNum needs to identify it only within that test. The list stays null until
        /// assigned.
        /// </summary>
        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestTestResults> TestResults { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestItemProperties> ItemProperties { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestBatches> Batches { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestMultipleTestResults> MultipleTestResults { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestSerialNumbers> SerialNumbers { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestDefects> Defects { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestResources> Resources { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestItems> Items { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityControlTestAttachments> Attachments { get; set; }

        /// <summary>
        /// Reached only through an ICloneable reference; it returns the same shallow copy as the
        /// typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return (QualityControlTest2)this.MemberwiseClone();
        }

        /// <summary>
        /// Value fields are copied, but the nine line lists are the same instances as in the
        /// original. Adding or removing a line through the copy therefore changes the source too,
        /// unless new lists are assigned first.
        /// </summary>
        public QualityControlTest2 Clone()
        {
            return (QualityControlTest2)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Attachment line of a test. Unlike the other line types it also carries DocEntry, which is
    /// ReadOnly but not part of the key. The path and file name fields are plain strings with no
    /// checks in this class.
    /// </summary>
    public class QualityControlTestAttachments : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_Path { get; set; }

        public string U_FullPath { get; set; }

        public string U_FileName { get; set; }

        public DateTime? U_AttDate { get; set; }

        /// <summary>
        /// Line key within the parent test. ReadOnly marks it as not meant for client edits,
        /// although the setter is public.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestAttachments)this.MemberwiseClone();
        }

        public QualityControlTestAttachments Clone()
        {
            return (QualityControlTestAttachments)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Batch line: links one batch string to an optional test number.
    /// </summary>
    public class QualityControlTestBatches : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public int? U_QcTestNo { get; set; }

        public string U_Batch { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestBatches)this.MemberwiseClone();
        }

        public QualityControlTestBatches Clone()
        {
            return (QualityControlTestBatches)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Defect line: records one defect code against an optional test number.
    /// </summary>
    public class QualityControlTestDefects : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public int? U_QcTestNo { get; set; }

        public string U_DefCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestDefects)this.MemberwiseClone();
        }

        public QualityControlTestDefects Clone()
        {
            return (QualityControlTestDefects)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Item property line: stores a ConditionType, range bounds and a reference code next to a
    /// tested value, a tested code and a pass/fail result. Nothing here evaluates the condition, so
    /// U_PassFail keeps whatever was assigned.
    /// </summary>
    public class QualityControlTestItemProperties : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_PrpCode { get; set; }

        public ConditionType? U_Expression { get; set; }

        public double? U_RangeValueFrom { get; set; }

        public double? U_RangeValueTo { get; set; }

        public DateTime? U_ValidFromDate { get; set; }

        public DateTime? U_ValidToDate { get; set; }

        public string U_RefCode { get; set; }

        public double? U_TestedValue { get; set; }

        public string U_TestedRefCode { get; set; }

        public PassFailType? U_PassFail { get; set; }

        public string U_RsnCode { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// An optional ordering value kept apart from the key U_LineNum; changing it leaves the
        /// line's identity unchanged.
        /// </summary>
        public int? U_Sequence { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestItemProperties)this.MemberwiseClone();
        }

        public QualityControlTestItemProperties Clone()
        {
            return (QualityControlTestItemProperties)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Item line: planned and actual quantities of an item in a warehouse, both nullable doubles.
    /// </summary>
    public class QualityControlTestItems : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_ItemCode { get; set; }

        public string U_WhsCode { get; set; }

        public double? U_PlannedQty { get; set; }

        public double? U_ActualQty { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestItems)this.MemberwiseClone();
        }

        public QualityControlTestItems Clone()
        {
            return (QualityControlTestItems)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Each row records one measurement with its test type, numeric value or reference code,
    /// inspector code, and separate date and time fields.
    /// </summary>
    public class QualityControlTestMultipleTestResults : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public int? U_TestLineNo { get; set; }

        public string U_TestType { get; set; }

        public double? U_TestedValue { get; set; }

        public string U_TestedRefCode { get; set; }

        public DateTime? U_Date { get; set; }

        /// <summary>
        /// U_Time is a full DateTime held apart from U_Date; this class does not combine the two.
        /// </summary>
        public DateTime? U_Time { get; set; }

        public string U_InsCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestMultipleTestResults)this.MemberwiseClone();
        }

        public QualityControlTestMultipleTestResults Clone()
        {
            return (QualityControlTestMultipleTestResults)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Resource line: the same shape as the item line, with a resource code in place of an item
    /// code.
    /// </summary>
    public class QualityControlTestResources : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_RscCode { get; set; }

        public string U_WhsCode { get; set; }

        public double? U_PlannedQty { get; set; }

        public double? U_ActualQty { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestResources)this.MemberwiseClone();
        }

        public QualityControlTestResources Clone()
        {
            return (QualityControlTestResources)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Serial number line. U_IsSample is a plain string, not YesNoType, so no enum mapping applies
    /// to it.
    /// </summary>
    public class QualityControlTestSerialNumbers : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public int? U_QcTestNo { get; set; }

        public int? U_SysNumber { get; set; }

        public string U_BatchId { get; set; }

        public string U_SuppSerial { get; set; }

        public string U_IntrSerial { get; set; }

        public string U_IsSample { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestSerialNumbers)this.MemberwiseClone();
        }

        public QualityControlTestSerialNumbers Clone()
        {
            return (QualityControlTestSerialNumbers)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Test result line: the same fields as the item property line plus U_UnitOfMeasure, but
    /// without validity dates or an Object field.
    /// </summary>
    public class QualityControlTestTestResults : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_PrpCode { get; set; }

        public ConditionType? U_Expression { get; set; }

        public double? U_RangeValueFrom { get; set; }

        public double? U_RangeValueTo { get; set; }

        public string U_UnitOfMeasure { get; set; }

        public string U_RefCode { get; set; }

        public double? U_TestedValue { get; set; }

        public string U_TestedRefCode { get; set; }

        public PassFailType? U_PassFail { get; set; }

        public string U_RsnCode { get; set; }

        public string U_Remarks { get; set; }

        public int? U_Sequence { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestTestResults)this.MemberwiseClone();
        }

        public QualityControlTestTestResults Clone()
        {
            return (QualityControlTestTestResults)this.MemberwiseClone();
        }
    }
}
