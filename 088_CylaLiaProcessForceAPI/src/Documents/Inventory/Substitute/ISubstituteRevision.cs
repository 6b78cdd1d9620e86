/*
 * Declares one revision row of a substitute under object code CT_PF_SIT1. For a revision it names
 * U_SItemCode and U_SRevision, with a validity window, a ratio and remarks. It also has four
 * YesNoType switches whose declared defaults are Yes for U_IsDefault and U_RplItm and No for
 * U_RplCp and U_RplSc.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.Inventory.Substitute
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_SIT1")]
  public interface ISubstituteRevision : IUDOChildBean, System.Collections.Generic.IEnumerable<ISubstituteRevision>
  {
    #region Basic Fields
    [AppEnginePropertyIgnore()]
    string Code { get; }
    [AppEnginePropertyIgnore()]
    int LineId { get; }
    [AppEnginePropertyIgnore()]
    string Object { get; }
    [AppEnginePropertyIgnore()]
    int LogInst { get; }
    #endregion
    #region Db Properties
    string U_Revision { get; set; }
    string U_SItemCode { get; set; }
    string U_SRevision { get; set; }
    [System.ComponentModel.DefaultValue(YesNoType.Yes)]
    YesNoType U_IsDefault { get; set; }
    DateTime U_ValidFrom { get; set; }
    DateTime U_ValidTo { get; set; }
    double U_Ratio { get; set; }
    [System.ComponentModel.DefaultValue(YesNoType.Yes)]
    YesNoType U_RplItm { get; set; }
    [System.ComponentModel.DefaultValue(YesNoType.No)]
    YesNoType U_RplCp { get; set; }
    [System.ComponentModel.DefaultValue(YesNoType.No)]
    YesNoType U_RplSc { get; set; }
    string U_Remarks { get; set; }

    #endregion
    /// <summary>
    /// SItemName is settable but sits outside the Db Properties region and has no U_ prefix.
    /// </summary>
    string SItemName{ get; set; }
  }
}
