/*
 * Declares a settings record keyed by a settable string Code. It holds display choices such as
 * theme, color and language, together with many switches for the PDC screens. Some switches are
 * typed YesNoType, such as U_ScrKeyboard and U_PDCAirM, while others are plain strings, such as
 * U_PDCForceTare and U_PDCSynchLines, so check each member's type before assigning it.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PDCSettings
{
    [AppEngineUDOBean( Ignore = false, ObjectType = "PDCSettings", ObjectCode = "CT_PF_PDCSettings", TableName = "@CT_PF_OPDC")]
    public interface IPDCSettings : IUDOBean
    {
        [AppEngineProperty( IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }
        int DocEntry { get; }
        string Canceled { get; }
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore]
        string DataSource { get; }

        /// <summary>
        /// QueryName is marked ignored but keeps a setter.
        /// </summary>
        [AppEnginePropertyIgnore]
        string QueryName { get; set; }
        string U_Theme { get; set; }
        string U_Color { get; set; }
        string U_Language { get; set; }
        YesNoType U_ScrKeyboard { get; set; }
        YesNoType U_WMSSwitchBtn { get; set; }
        string U_DflSearch { get; set; }
        YesNoType U_MngBoard { get; set; }
        YesNoType U_PdcSetEn { get; set; }
        string U_RscCode { get; set; }
        string U_AutLftQty { get; set; }
        string U_Activity { get; set; }
        string U_ActType { get; set; }
        string U_PdcDefView { get; set; }
        string U_UserSettings { get; set; }
        /// <summary>
        /// U_TaskListID and U_DelayClDialog are the only int settings; every other U_ member is a
        /// string or a YesNoType.
        /// </summary>
        int U_TaskListID { get; set; }
        string U_ShowDatePick { get; set; }
        string U_AttFromMOR { get; set; }
        string U_AttFromBOM { get; set; }
        string U_AttFromItD { get; set; }
        string U_PDCMemo { get; set; }

        /// <summary>
        /// Get-only and marked ignored; the settable localization member is U_PDCLocalizations,
        /// declared just below.
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_Localizations { get; }

        string U_PDCLocalizations { get; set; }
        string U_PDCSynchLines { get; set; }
        int U_DelayClDialog { get; set; }
        string U_PDCForceTare { get; set; }
        string U_PDCShowAllTasks { get; set; }
        string U_PDCReceiptMode { get; set; }
        string U_PDCIssueMode { get; set; }
        string U_PDCWeightRangeMode { get; set; }
        string U_PDCConfirmEveryWeight { get; set; }
        string U_MultipleResourcesView { get; set; }
        string U_PDCDfltWhsFromMO { get; set; }
        YesNoType U_DisRscOccupWrng { get; set; }
        YesNoType U_PDCAirM { get; set; }
        YesNoType U_PDCDOb { get; set; }
        string U_ItemDescriptionFunction { get; set; }
        string U_IssueReceiptFunction { get; set; }
    }
}
