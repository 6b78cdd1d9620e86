/*
 * Declares one BOM configuration row of a substitute under object code CT_PF_SIT2. Each row links
 * parent line and revision codes to a BOM code and revision, with a validity window, a ratio,
 * remarks and the switch U_DisableSubs.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.Inventory.Substitute
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_SIT2")]
  public interface ISubstituteBomConfiguration : IUDOChildBean, System.Collections.Generic.IEnumerable<ISubstituteBomConfiguration>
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
    string U_ParentLineNo { get; set; }
    string U_ParentRevCode { get; set; }
    string U_BomCode { get; set; }
    string U_BomRevCode { get; set; }
    /// <summary>
    /// DefaultValueAttribute only records No as metadata; it does not itself assign the property.
    /// </summary>
    [System.ComponentModel.DefaultValue(YesNoType.No)]
    YesNoType U_DisableSubs { get; set; }
    DateTime U_ValidFrom { get; set; }
    DateTime U_ValidTo { get; set; }
    double U_Ratio { get; set; }
    string U_BomRemarks { get; set; }
    string U_Remarks { get; set; }

    #endregion
  }
}
