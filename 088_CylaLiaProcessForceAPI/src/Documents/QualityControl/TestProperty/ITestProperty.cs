/*
 * Declares the test property master record, which its AppEngineUDOBean attribute binds to object
 * code CT_PF_TestPrp and table @CT_PF_OTPR. System fields are read-only, and U_TestPrpCode is the
 * one field marked Required. U_TestPrpGrpCode shares its name with ITestPropertyGroup's Required
 * field, and DS_ group fields sit beside it. Words and BusinessPartnerRelations are settable child
 * collections. Since it is IDisposable, whoever holds an instance should dispose it.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty
{
    using System;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;

    [AppEngineUDOBean(Ignore = false, ObjectType = "TestProperty", ObjectCode = "CT_PF_TestPrp", TableName = "@CT_PF_OTPR")]
    public interface ITestProperty : IUDOBean, IDisposable
    {
        /// <summary>
        /// Code has only a getter, so the master key cannot be set through this interface, while
        /// U_TestPrpCode can.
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
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        /// End System Fields
        /// Begin External Fields

        [AppEnginePropertyAttribute(Required = true)]
        string U_TestPrpCode { get; set; }

        string U_TestPrpName { get; set; }

        string U_TestPrpRemarks { get; set; }

        string U_TestPrpGrpCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_TestPropertyGroupTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_TestPropertyGroupName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_TestPropertyGroupRemarks { get; set; }

        /// <summary>
        /// DS_UsedCount is typed as a string, not a number.
        /// </summary>
        [AppEnginePropertyIgnore()]
        string DS_UsedCount { get; set; }

        /// End External Fields
        /// Begin Childbean Fields

        ITestPropertyWords Words { get; set; }

        IBusinessPartnerRelations BusinessPartnerRelations { get; set; }
    }
}
