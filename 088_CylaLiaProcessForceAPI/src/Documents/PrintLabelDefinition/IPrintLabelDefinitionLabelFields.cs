/*
 * Describes the field lines of a print label definition. Like other child lines the interface
 * enumerates itself, but it has no child-bean attribute, so nothing here ties it to an object
 * code.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    public interface IPrintLabelDefinitionLabelFields : IUDOChildBean, IEnumerable<IPrintLabelDefinitionLabelFields>
    {
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        int U_LabelDFFieldType { get; set; }

        string U_LabelDFObjectType { get; set; }

        string U_LabelDFName { get; set; }
    }
}
