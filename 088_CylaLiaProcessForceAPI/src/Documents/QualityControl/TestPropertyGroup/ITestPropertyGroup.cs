/*
 * Declares the test property group master record, bound to object code CT_PF_TestPrpGrp and table
 * @CT_PF_OTPG. It has the same read-only system fields as ITestProperty and three settable U_
 * fields, but unlike ITestProperty it has no child collections. Since it is IDisposable, holders
 * should dispose each instance.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestPropertyGroup
{
    using System;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;

    [AppEngineUDOBean(Ignore = false, ObjectType = "TestPropertyGroup", ObjectCode = "CT_PF_TestPrpGrp", TableName = "@CT_PF_OTPG")]
    public interface ITestPropertyGroup : IUDOBean, IDisposable
    {
        /// <summary>
        /// Code is get-only and flagged as master key, while U_TestPrpGrpCode below is the Required
        /// field that callers set. ITestProperty refers to a group through a field of the same
        /// name.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        /// Begin System Fields
        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        [AppEnginePropertyIgnore]
        System.DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        System.DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        System.DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        System.DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        /// End System Fields
        /// Begin External Fields

        [AppEnginePropertyAttribute(Required = true)]
        string U_TestPrpGrpCode { get; set; }

        string U_TestPrpGrpName { get; set; }

        string U_TestPrpGrpRemarks { get; set; }

        /// End External Fields
    }
}
