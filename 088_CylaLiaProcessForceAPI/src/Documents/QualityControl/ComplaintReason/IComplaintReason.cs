/*
 * Declares the complaint reason master record. It holds a reason code and name, a group code, the
 * same customer, supplier and internal columns as the complaint group, and remarks.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintReason
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ComplaintReason", ObjectCode = "CT_PF_ComplaintRsn", TableName = "@CT_PF_OCRS")]
    public interface IComplaintReason : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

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
        /// No property here is marked Required, unlike U_GrpCode in the group record and U_Code in
        /// the acceptance quality limit record.
        /// </summary>
        string U_RsnCode { get; set; }

        string U_RsnName { get; set; }

        string U_GrpCode { get; set; }

        string U_Customer { get; set; }

        string U_Supplier { get; set; }

        string U_Internal { get; set; }

        string U_Remarks { get; set; }

        /// <summary>
        /// DS_GroupTableCode and DS_GroupName carry the ignore attribute and are writable, so they
        /// can be filled alongside U_GrpCode.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_GroupTableCode { get; set; }

        [AppEnginePropertyIgnore]
        string DS_GroupName { get; set; }
    }
}
