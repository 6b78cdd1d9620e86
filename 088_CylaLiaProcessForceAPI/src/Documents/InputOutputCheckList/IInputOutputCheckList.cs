/*
 * Declares a check-list record in @CT_PF_OIOCH under object code CT_PF_IOCheckList. It ties
 * U_RscCode, U_OprCode, U_RtgCode, U_PrpCode and three integer keys to word codes, remarks, a
 * value, a YesNoType U_Checked flag, U_EmplID, an item code and U_Direction. Unlike most headers
 * here, its master key Code and its Name have setters, and it declares no framework or timestamp
 * fields.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.InputOutputCheckList
{
  [AppEngineUDOBean(Ignore = false, ObjectType = "InputOutputCheckList", ObjectCode = "CT_PF_IOCheckList", TableName = "@CT_PF_OIOCH")]
  public interface IInputOutputCheckList : IUDOBean, IDisposable
  {
    #region Basic Fields
    [AppEngineProperty(IsMasterKey = true)]
    string Code { get; set; }
    string Name { get; set; }
    #endregion
    #region UserFields
    string U_RscCode { get; set; }
    string U_OprCode { get; set; }
    string U_RtgCode { get; set; }
    string U_PrpCode { get; set; }
    int U_MorEntry { get; set; }
    int U_RtgOprCode { get; set; }
    int U_RtopRscCode { get; set; }
    string U_WordCode { get; set; }
    string U_Remarks { get; set; }
    string U_CurrentWordCode { get; set; }
    string U_CurrentRemarks { get; set; }
    double U_Value { get; set; }
    YesNoType U_Checked { get; set; }
    int U_EmplID { get; set; }
    string U_ItemCode { get; set; }
    string U_Direction { get; set; }
    #endregion
  }
}
