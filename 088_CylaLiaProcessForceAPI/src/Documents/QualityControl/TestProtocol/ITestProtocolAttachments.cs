/*
 * Describes one attachment row of the test protocol, bound by its attribute to object code
 * CT_PF_TestPrcl and table CT_PF_TCL5. It holds settable U_Path, U_FullPath, U_FileName and
 * U_AttDate, and its key and system fields are get-only with no AppEnginePropertyIgnore. It
 * enumerates its own type.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TestPrcl", TableName = "CT_PF_TCL5")]
    public interface ITestProtocolAttachments : IUDOChildBean, IEnumerable<ITestProtocolAttachments>
    {
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        /// Begin External Fields

        string U_Path { get; set; }

        string U_FullPath { get; set; }

        string U_FileName { get; set; }

        DateTime U_AttDate { get; set; }

        /// End External Fields
    }
}
