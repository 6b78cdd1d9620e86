/*
 * QualityControlTestPool is a document header keyed by DocEntry. It has the system fields and many
 * of the U_ fields of the quality control test, but no line collections. It adds quality plan,
 * letter code, batch and lot references, and holds U_Status and U_TestStatus as strings rather
 * than enums. Its Clone is a MemberwiseClone.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTestPool
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    public class QualityControlTestPool : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public int DocNum { get; set; }

        [ReadOnly(true)]
        public int Period { get; set; }

        [ReadOnly(true)]
        public int Instance { get; set; }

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

        public string U_TestProtocolNo { get; set; }

        public string U_RevCode { get; set; }

        public string U_WhsCode { get; set; }

        public string U_BinCode { get; set; }

        public int? U_ComplaintNo { get; set; }

        public string U_PrjCode { get; set; }

        public string U_InsCode { get; set; }

        public string U_ElectronicSign { get; set; }

        /// <summary>
        /// A raw string status, not converted to QCDocumentStatus, so any text value passes through
        /// as is.
        /// </summary>
        public string U_Status { get; set; }

        public DateTime? U_OnHold { get; set; }

        public DateTime? U_WaitingNcmr { get; set; }

        public DateTime? U_Closed { get; set; }

        public string U_TestStatus { get; set; }

        public DateTime? U_PassFailDate { get; set; }

        public string U_TransType { get; set; }

        public double? U_SampleSize { get; set; }

        /// <summary>
        /// Enum types are qualified with the Enums namespace because this file has no using
        /// directive for it.
        /// </summary>
        public Enums.YesNoType? U_ParamsFromQPlan { get; set; }

        /// <summary>
        /// Plain string references. A QualityPlan Code and a QualityPlanLines U_LetterCode have the
        /// same types, but this model enforces no link to them.
        /// </summary>
        public string U_QualityPlanCode { get; set; }

        public string U_LetterCode { get; set; }

        public int? U_NumberOfSamples { get; set; }

        public string U_RefersTo { get; set; }

        public Enums.YesNoType? U_AcReObligatory { get; set; }

        public string U_BpCode { get; set; }

        public int? U_MnfOrder { get; set; }

        public string U_MnfOprCode { get; set; }

        public string U_BatchNumber { get; set; }

        public string U_LotNumber { get; set; }

        public string U_Footer { get; set; }

        public string U_Header { get; set; }

        public Enums.QCTestOrigin? U_Origin { get; set; }

        object ICloneable.Clone()
        {
            return (QualityControlTestPool)this.MemberwiseClone();
        }

        /// <summary>
        /// A shallow copy; since every field is a string, number, date or enum, the copy can be
        /// edited without affecting the source.
        /// </summary>
        public QualityControlTestPool Clone()
        {
            return (QualityControlTestPool)this.MemberwiseClone();
        }
    }
}
