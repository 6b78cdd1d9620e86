/*
 * A settings record keyed by a string Code gathers many display and behavior options. Most options
 * are plain strings, some use nullable YesNoType and a few are nullable ints, so each can be left
 * null independently. Clone returns a shallow copy, which is complete for the fields declared here
 * because they are all strings or value types.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCSettings
{
    public class PDCSettings : AppEngineUdo, ICloneable

    {

   /// <summary>
   /// Code and Name have no ReadOnly marker, unlike the bookkeeping fields below them, so they are
   /// the identity a caller sets.
   /// </summary>
   [Key]
  public string Code { get; set; }

  public string Name { get; set; }

  [ReadOnly(true)]
  public int DocEntry { get; set; }

  [ReadOnly(true)]
  public string Object { get; set; }

  [ReadOnly(true)]
  public int UserSign { get; set; }

  public string U_Theme { get; set; }

  public string U_Color { get; set; }

  public string U_Language { get; set; }

  public YesNoType? U_ScrKeyboard { get; set; }

  public YesNoType? U_WMSSwitchBtn { get; set; }

  public string U_DflSearch { get; set; }

  public YesNoType? U_MngBoard { get; set; }

  public YesNoType? U_PdcSetEn { get; set; }

  public string U_RscCode { get; set; }

  public string U_AutLftQty { get; set; }

  public string U_Activity { get; set; }

  public string U_ActType { get; set; }

  public string U_PdcDefView { get; set; }

  /// <summary>
  /// U_UserSettings is held as one string; any structure inside it is not modelled here and must be
  /// parsed by whoever reads it.
  /// </summary>
  public string U_UserSettings { get; set; }

  public int? U_TaskListID { get; set; }

  public string U_ShowDatePick { get; set; }

  public string U_AttFromMOR { get; set; }

  public string U_AttFromBOM { get; set; }

  public string U_AttFromItD { get; set; }

  public string U_PDCMemo { get; set; }

  public string U_PDCLocalizations { get; set; }

  public string U_PDCSynchLines { get; set; }

  public int? U_DelayClDialog { get; set; }

  public string U_PDCForceTare { get; set; }

  public string U_PDCShowAllTasks { get; set; }

  public string U_PDCReceiptMode { get; set; }

  public string U_PDCIssueMode { get; set; }

  public string U_PDCWeightRangeMode { get; set; }

  public string U_PDCConfirmEveryWeight { get; set; }

  public string U_MultipleResourcesView { get; set; }

  public string U_PDCDfltWhsFromMO { get; set; }

  public YesNoType? U_DisRscOccupWrng { get; set; }

  public YesNoType? U_PDCAirM { get; set; }

  public YesNoType? U_PDCDOb { get; set; }

  public string U_ItemDescriptionFunction { get; set; }

  public string U_IssueReceiptFunction { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PDCSettings Clone()
    { 
        return (PDCSettings)this.MemberwiseClone();
    }
    }
}
