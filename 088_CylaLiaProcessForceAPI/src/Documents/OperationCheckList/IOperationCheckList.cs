using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.OperationCheckList
{
    /// <summary>
    /// Check list row (CT_PF_OOCH) of an operation property on a manufacturing order routing
    /// operation: the expected value or word and the one recorded by the employee.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_OprCheckList", ObjectType = "OperationCheckList", TableName = "@CT_PF_OOCH", UDOVersion = "UDO_10")]
    public interface IOperationCheckList : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }
        string U_OprCode { get; set; }
        string U_RtgCode { get; set; }
        string U_PrpCode { get; set; }
        int U_MorEntry { get; set; }
        int U_RtgOprCode { get; set; }
        double U_Value { get; set; }
        string U_WordCode { get; set; }
        string U_Remarks { get; set; }
        string U_CurrentWordCode { get; set; }
        string U_CurrentRemarks { get; set; }
        int U_EmplID { get; set; }
        YesNoType U_Checked { get; set; }
    }
}
