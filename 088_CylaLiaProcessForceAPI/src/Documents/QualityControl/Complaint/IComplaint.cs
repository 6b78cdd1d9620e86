/*
 * Declares the complaint document, keyed by the read-only DocEntry and numbered through a settable
 * Series, DocNum and U_ComplaintNo. The header holds business partner, item, transaction, date,
 * owner and originator fields. These are followed by DS_ properties, all of which carry the ignore
 * attribute, and by four child collections for reasons, batches, serial numbers and attachments.
 * SetDefaultSeries and GetNextComplaintNo are the only methods, and the interface fixes no order
 * for calling them.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "Complaint",
        ObjectCode = "CT_PF_Complaint", TableName = "@CT_PF_OCPL")]
    public interface IComplaint : IUDOBean
    {
        /// <summary>
        /// Unlike the code-keyed master records, the key here is the integer DocEntry, exposed
        /// read-only.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        int DocEntry { get; }

        int DocNum { get; }

        int Period { get; }

        int Instance { get; }

        /// <summary>
        /// Series is the only writable property among the system columns above U_PFVersion.
        /// </summary>
        int Series { get; set; }

        string Handwrtten { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        string Status { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        string U_PFVersion { get; set; }

        string U_PFDBVersion { get; set; }

        /// <summary>
        /// U_ComplaintNo is an int, which is the type GetNextComplaintNo returns and also the type
        /// of U_ComplaintNo on the batch, reason and serial number lines.
        /// </summary>
        int U_ComplaintNo { get; set; }

        string U_ComplaintType { get; set; }

        string U_BpCode { get; set; }

        int U_BpContactCode { get; set; }

        string U_WhsCode { get; set; }

        string U_PrjCode { get; set; }

        /// <summary>
        /// U_Status and U_Created are the only properties marked Required in this interface.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_Status { get; set; }

        [AppEngineProperty(Required = true)]
        DateTime U_Created { get; set; }

        DateTime U_Started { get; set; }

        DateTime U_OnHold { get; set; }

        DateTime U_Closed { get; set; }

        string U_ItemCode { get; set; }

        string U_RevCode { get; set; }

        string U_TransType { get; set; }

        string U_DocNo { get; set; }

        string U_TransRemarks { get; set; }

        double U_Quantity { get; set; }

        DateTime U_Request { get; set; }

        DateTime U_Delivery { get; set; }

        DateTime U_Received { get; set; }

        DateTime U_Inspection { get; set; }

        string U_ActionWhsCode { get; set; }

        string U_QualityTest { get; set; }

        string U_QcTest { get; set; }

        string U_ProdRecall { get; set; }

        string U_ActionRemarks { get; set; }

        string U_Notes { get; set; }

        int U_Originator { get; set; }

        int U_Owner { get; set; }

        string U_OwnerNam { get; set; }

        string U_ConPerNam { get; set; }

        string U_OriginNam { get; set; }

        string U_Footer { get; set; }

        string U_Header { get; set; }

        /// <summary>
        /// Every DS_ property from here down carries the ignore attribute, which separates them
        /// from the U_ fields.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_BpName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_BpContactName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_ItemName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OriginatorId { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OriginatorFirstName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OriginatorLastName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OriginatorFullName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OwnerId { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OwnerFirstName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OwnerLastName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OwnerFullName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_DocNum { get; set; }

        /// <summary>
        /// Each collection property is one child object that also enumerates its own lines.
        /// </summary>
        IComplaintReasons Reasons { get; set; }

        IComplaintBatches Batches { get; set; }

        IComplaintSerialNumbers SerialNumbers { get; set; }

        IComplaintAttachments Attachments { get; set; }

        void SetDefaultSeries();

        /// <summary>
        /// Returns an int and takes no input, so any numbering state it uses comes from the
        /// implementation.
        /// </summary>
        int GetNextComplaintNo();
    }
}
