/*
 * Describes a print label definition record. System columns are exposed read-only, and U_ fields
 * hold the definition, label and printer codes, a quantity and a user query reference. Unlike most
 * beans here, it carries no AppEngine attribute on the interface or its properties.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    public interface IPrintLabelDefinition : IUDOBean
    {
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        DateTime CreateDate { get; }

        DateTime CreateTime { get; }

        DateTime UpdateDate { get; }

        DateTime UpdateTime { get; }

        string DataSource { get; }

        string U_DefCode { get; set; }

        string U_LblCode { get; set; }

        string U_PrtCode { get; set; }

        int U_Quantity { get; set; }

        int U_UsrQueryCategory { get; set; }

        int U_UsrQueryIntKey { get; set; }

        string U_UserQueryName { get; set; }

        int U_UsrQueryObjType { get; set; }

        /// <summary>
        /// Looks up by definition code and returns an int, not a bean; what the number means is
        /// left to the implementation.
        /// </summary>
        int GetByDefCode(string defCode);
    }
}
