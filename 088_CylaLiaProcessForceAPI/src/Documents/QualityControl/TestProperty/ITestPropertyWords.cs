/*
 * Describes one row of the test property's Words child collection, bound to object code
 * CT_PF_TPR1_CODE. U_WordCode is the only settable field without AppEnginePropertyIgnore, and
 * three DS_ fields carry the word's name, remarks and table code. It enumerates its own type.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty
{
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TPR1_CODE")]
    public interface ITestPropertyWords : IUDOChildBean, IEnumerable<ITestPropertyWords>
    {
        [AppEnginePropertyIgnore()]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore()]
        string Object { get; }

        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        /// Begin External Fields

        string U_WordCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_WordName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_WordRemarks { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_WordTableCode { get; set; }

        /// End External Fields
    }
}
