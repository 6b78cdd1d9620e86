/*
 * Declares the complaint group master record. It has read-only system columns, a required
 * U_GrpCode, a name, remarks and three string columns: U_Customer, U_Supplier and U_Internal.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintGroup
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ComplaintGroup", ObjectCode = "CT_PF_ComplaintGrp", TableName = "@CT_PF_OCGR")]
    public interface IComplaintGroup : IUDOBean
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

        /// <summary>
        /// Only the four timestamps carry the ignore attribute here; DataSource below does not,
        /// unlike in the printer, quality limit and complaint reason records.
        /// </summary>
        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        string DataSource { get; }

        string U_PFVersion { get; set; }

        string U_PFDBVersion { get; set; }

        /// <summary>
        /// U_GrpCode is the only Required property; the U_GrpCode in the complaint reason record
        /// has the same name and type.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_GrpCode { get; set; }

        string U_GrpName { get; set; }

        string U_Customer { get; set; }

        string U_Supplier { get; set; }

        string U_Internal { get; set; }

        string U_Remarks { get; set; }
    }
}
