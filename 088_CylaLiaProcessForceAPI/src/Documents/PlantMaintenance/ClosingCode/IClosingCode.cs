/*
 * Defines the closing code record, keyed by Code, and the type enum it uses. The EnumType
 * attribute pairs each enum value with a one-letter code in the same order, for example CauseCode
 * (2) with "C", and gives ActionCode as the default.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode
{
    /// <summary>
    /// Closing code object.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "ClosingCode", ObjectCode = "CT_PF_CloseCode", TableName = "@CT_PF_OCCD")]
    public interface IClosingCode : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }
        string U_ClosingCodeName { get; set; }
        ClosingCodeType U_Type { get; set; }

    }

    /// <summary>
    /// Closing code type.
    /// </summary>
    [EnumType(new[] { (int)ClosingCodeType.ActionCode, (int)ClosingCodeType.CauseCode, (int)ClosingCodeType.FailureCode, (int)ClosingCodeType.Problem },
              new[] { "A", "C", "F", "P" },
              (int)ClosingCodeType.ActionCode)]
    public enum ClosingCodeType
    {
        // Values start at 1, so a zero ClosingCodeType matches no member.
        ActionCode = 1,

        CauseCode = 2,

        FailureCode = 3,

        Problem = 4
    }
}
