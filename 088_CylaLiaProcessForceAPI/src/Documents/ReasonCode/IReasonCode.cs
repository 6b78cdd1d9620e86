using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ReasonCode
{
    /// <summary>
    /// Reason code master data (CT_PF_ORSCD): a code with its description, grouped by U_ReasonGroup.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_ReasonCodes", ObjectType = "ReasonCodes", TableName = "@CT_PF_ORSCD", UDOVersion = "UDO_10")]
    public interface IReasonCode : IUDOBean
    {
        /// <summary>
        /// Code is the master key of this object. Name, DocEntry, Object, LogInst and UserSign have
        /// getters only; the U_ fields can be set.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; }
        int DocEntry { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string U_PFVersion { get; set; }
        string U_PFDBVersion { get; set; }
        string U_ReasonCode { get; set; }
        string U_ReasonDesc { get; set; }
        string U_ReasonGroup { get; set; }
        string U_Remarks { get; set; }
    }
}
