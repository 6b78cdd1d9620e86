/*
 * Declares the acceptance quality limit master record, made up of read-only system columns, a
 * required U_Code, a name and remarks.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.AcceptanceQualityLimit
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "AcceptanceQualityLimit", ObjectCode = "CT_PF_AccQualLmt", TableName = "@CT_PF_OAQL")]
    public interface IAcceptanceQualityLimit : IUDOBean
    {
        /// <summary>
        /// The master key is the read-only Code; the writable, required U_Code below is a separate
        /// property.
        /// </summary>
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
        /// The timestamps and DataSource carry the ignore attribute; the other system columns above
        /// carry no attribute.
        /// </summary>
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

        /// <summary>
        /// Required = true is set only on U_Code among this record's properties.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_Code { get; set; }

        string U_Name { get; set; }

        string U_Remarks { get; set; }
    }
}
