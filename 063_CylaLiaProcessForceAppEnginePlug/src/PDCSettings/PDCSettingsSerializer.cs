/*
 * Maps an API PDC settings record (IPDCSettings) to the plugin's PDCSettings model and back.
 * ToModel copies every field and turns the seven YesNoType flags from the API enum into the
 * model's nullable enum. Update and FillNew run one shared guarded block: a model field is written
 * only when it is non-null, so a partly filled model changes just the fields it carries.
 * FillNewExtended first writes DocEntry, Object and UserSign through the string indexer, then runs
 * that block. Each method calls the base class UDF helper last.
 */
using CylaLia.ProcessForce.API.Documents.PDCSettings;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCSettings;

using System;
using CylaLia.ProcessForce.API.Enumerators;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PDCSettings
{
    /// <summary>
    /// Unlike the overhead-type and log serializers, Update and FillNew here also write Code and
    /// Name through typed setters, not only FillNewExtended.
    /// </summary>
    public class PDCSettingsSerializer : ProcessForceUdoBeanSerializer<Models.Models.PDCSettings.PDCSettings, IPDCSettings>
    {
        /// <summary>
        /// Copies the record into a new model field by field; strings and ints are assigned
        /// directly, and a null string stays null.
        /// </summary>
        public override Models.Models.PDCSettings.PDCSettings ToModel(IPDCSettings udo)
        {
            // A new model instance is created on every call.
            Models.Models.PDCSettings.PDCSettings i = new Models.Models.PDCSettings.PDCSettings();
			i.Code = udo.Code;
			i.Name = udo.Name;
			i.DocEntry = udo.DocEntry;
			i.Object = udo.Object;
			i.UserSign = udo.UserSign;
			// Theme, colour and language are plain strings copied without conversion.
			i.U_Theme = udo.U_Theme;
			i.U_Color = udo.U_Color;
			i.U_Language = udo.U_Language;
			// The API enum is cast to the model's nullable enum by underlying number, so both
			// YesNoType enums must keep matching values for the mapping to work in both
			// directions.
			i.U_ScrKeyboard = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udo.U_ScrKeyboard;
			i.U_WMSSwitchBtn = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udo.U_WMSSwitchBtn;
			i.U_DflSearch = udo.U_DflSearch;
			i.U_MngBoard = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udo.U_MngBoard;
			i.U_PdcSetEn = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udo.U_PdcSetEn;
			i.U_RscCode = udo.U_RscCode;
			i.U_AutLftQty = udo.U_AutLftQty;
			i.U_Activity = udo.U_Activity;
			i.U_ActType = udo.U_ActType;
			i.U_PdcDefView = udo.U_PdcDefView;
			i.U_UserSettings = udo.U_UserSettings;
			i.U_TaskListID = udo.U_TaskListID;
			i.U_ShowDatePick = udo.U_ShowDatePick;
			i.U_AttFromMOR = udo.U_AttFromMOR;
			i.U_AttFromBOM = udo.U_AttFromBOM;
			i.U_AttFromItD = udo.U_AttFromItD;
			i.U_PDCMemo = udo.U_PDCMemo;
			i.U_PDCLocalizations = udo.U_PDCLocalizations;
			i.U_PDCSynchLines = udo.U_PDCSynchLines;
			// U_DelayClDialog is read as a plain int here, while the write methods pass it through
			// YesNoType on the way back.
			i.U_DelayClDialog = udo.U_DelayClDialog;
			i.U_PDCForceTare = udo.U_PDCForceTare;
			i.U_PDCShowAllTasks = udo.U_PDCShowAllTasks;
			i.U_PDCReceiptMode = udo.U_PDCReceiptMode;
			i.U_PDCIssueMode = udo.U_PDCIssueMode;
			i.U_PDCWeightRangeMode = udo.U_PDCWeightRangeMode;
			i.U_PDCConfirmEveryWeight = udo.U_PDCConfirmEveryWeight;
			i.U_MultipleResourcesView = udo.U_MultipleResourcesView;
			i.U_PDCDfltWhsFromMO = udo.U_PDCDfltWhsFromMO;
			// Three more flags converted the same way as U_ScrKeyboard.
			i.U_DisRscOccupWrng = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udo.U_DisRscOccupWrng;
			i.U_PDCAirM = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udo.U_PDCAirM;
			i.U_PDCDOb = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)udo.U_PDCDOb;
			i.U_ItemDescriptionFunction = udo.U_ItemDescriptionFunction;
			i.U_IssueReceiptFunction = udo.U_IssueReceiptFunction;

            this.UDFsToModel(udo, i);
            return i;
        }

        /// <summary>
        /// Writes only the fields the model carries, because each check compares with null. For
        /// example, U_Theme = "" assigns an empty theme, while U_Theme = null leaves the record's
        /// theme unchanged.
        /// </summary>
        public override IPDCSettings Update(IPDCSettings udo, Models.Models.PDCSettings.PDCSettings model)
        {
            // Code and Name are guarded like the rest, so a model without a Code keeps the
            // record's existing Code.
            if (model.Code != default(string)) udo.Code = model.Code;
			if (model.Name != default(string)) udo.Name = model.Name;
			if (model.U_Theme != default(string)) udo.U_Theme = model.U_Theme;
			if (model.U_Color != default(string)) udo.U_Color = model.U_Color;
			if (model.U_Language != default(string)) udo.U_Language = model.U_Language;
			// Unqualified YesNoType resolves to the API enum through the using directive, while
			// Enums.YesNoType is the model's. The cast converts by numeric value.
			if (model.U_ScrKeyboard != default(Enums.YesNoType?)) udo.U_ScrKeyboard = (YesNoType)model.U_ScrKeyboard.Value;
			if (model.U_WMSSwitchBtn != default(Enums.YesNoType?)) udo.U_WMSSwitchBtn = (YesNoType)model.U_WMSSwitchBtn.Value;
			if (model.U_DflSearch != default(string)) udo.U_DflSearch = model.U_DflSearch;
			if (model.U_MngBoard != default(Enums.YesNoType?)) udo.U_MngBoard = (YesNoType)model.U_MngBoard.Value;
			if (model.U_PdcSetEn != default(Enums.YesNoType?)) udo.U_PdcSetEn = (YesNoType)model.U_PdcSetEn.Value;
			if (model.U_RscCode != default(string)) udo.U_RscCode = model.U_RscCode;
			if (model.U_AutLftQty != default(string)) udo.U_AutLftQty = model.U_AutLftQty;
			if (model.U_Activity != default(string)) udo.U_Activity = model.U_Activity;
			if (model.U_ActType != default(string)) udo.U_ActType = model.U_ActType;
			if (model.U_PdcDefView != default(string)) udo.U_PdcDefView = model.U_PdcDefView;
			if (model.U_UserSettings != default(string)) udo.U_UserSettings = model.U_UserSettings;
			// U_TaskListID is an int on both sides but is cast through the API YesNoType and back
			// to int before it is stored; a null model value skips it.
			if (model.U_TaskListID != default(int?)) udo.U_TaskListID = (int)(YesNoType)model.U_TaskListID.Value;
			if (model.U_ShowDatePick != default(string)) udo.U_ShowDatePick = model.U_ShowDatePick;
			if (model.U_AttFromMOR != default(string)) udo.U_AttFromMOR = model.U_AttFromMOR;
			if (model.U_AttFromBOM != default(string)) udo.U_AttFromBOM = model.U_AttFromBOM;
			if (model.U_AttFromItD != default(string)) udo.U_AttFromItD = model.U_AttFromItD;
			if (model.U_PDCMemo != default(string)) udo.U_PDCMemo = model.U_PDCMemo;
			if (model.U_PDCLocalizations != default(string)) udo.U_PDCLocalizations = model.U_PDCLocalizations;
			if (model.U_PDCSynchLines != default(string)) udo.U_PDCSynchLines = model.U_PDCSynchLines;
			// U_DelayClDialog follows the same path through YesNoType as U_TaskListID.
			if (model.U_DelayClDialog != default(int?)) udo.U_DelayClDialog = (int)(YesNoType)model.U_DelayClDialog.Value;
			if (model.U_PDCForceTare != default(string)) udo.U_PDCForceTare = model.U_PDCForceTare;
			if (model.U_PDCShowAllTasks != default(string)) udo.U_PDCShowAllTasks = model.U_PDCShowAllTasks;
			if (model.U_PDCReceiptMode != default(string)) udo.U_PDCReceiptMode = model.U_PDCReceiptMode;
			if (model.U_PDCIssueMode != default(string)) udo.U_PDCIssueMode = model.U_PDCIssueMode;
			if (model.U_PDCWeightRangeMode != default(string)) udo.U_PDCWeightRangeMode = model.U_PDCWeightRangeMode;
			if (model.U_PDCConfirmEveryWeight != default(string)) udo.U_PDCConfirmEveryWeight = model.U_PDCConfirmEveryWeight;
			if (model.U_MultipleResourcesView != default(string)) udo.U_MultipleResourcesView = model.U_MultipleResourcesView;
			if (model.U_PDCDfltWhsFromMO != default(string)) udo.U_PDCDfltWhsFromMO = model.U_PDCDfltWhsFromMO;
			// The last three flags go back to the API enum the same way as U_ScrKeyboard.
			if (model.U_DisRscOccupWrng != default(Enums.YesNoType?)) udo.U_DisRscOccupWrng = (YesNoType)model.U_DisRscOccupWrng.Value;
			if (model.U_PDCAirM != default(Enums.YesNoType?)) udo.U_PDCAirM = (YesNoType)model.U_PDCAirM.Value;
			if (model.U_PDCDOb != default(Enums.YesNoType?)) udo.U_PDCDOb = (YesNoType)model.U_PDCDOb.Value;
			if (model.U_ItemDescriptionFunction != default(string)) udo.U_ItemDescriptionFunction = model.U_ItemDescriptionFunction;
			if (model.U_IssueReceiptFunction != default(string)) udo.U_IssueReceiptFunction = model.U_IssueReceiptFunction;
            // The UDF helper runs only after every typed field has been assigned.
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Has exactly the same guarded assignments as Update, Code and Name included. Any field
        /// added to or removed from one needs the same change here and in FillNewExtended.
        /// </summary>
        public override IPDCSettings FillNew(IPDCSettings udo, Models.Models.PDCSettings.PDCSettings model)
        {
            // A new record gets Code and Name only when the model supplies them; a null keeps
            // whatever the record already holds.
            if (model.Code != default(string)) udo.Code = model.Code;
			if (model.Name != default(string)) udo.Name = model.Name;
			if (model.U_Theme != default(string)) udo.U_Theme = model.U_Theme;
			if (model.U_Color != default(string)) udo.U_Color = model.U_Color;
			if (model.U_Language != default(string)) udo.U_Language = model.U_Language;
			if (model.U_ScrKeyboard != default(Enums.YesNoType?)) udo.U_ScrKeyboard = (YesNoType)model.U_ScrKeyboard.Value;
			if (model.U_WMSSwitchBtn != default(Enums.YesNoType?)) udo.U_WMSSwitchBtn = (YesNoType)model.U_WMSSwitchBtn.Value;
			if (model.U_DflSearch != default(string)) udo.U_DflSearch = model.U_DflSearch;
			if (model.U_MngBoard != default(Enums.YesNoType?)) udo.U_MngBoard = (YesNoType)model.U_MngBoard.Value;
			if (model.U_PdcSetEn != default(Enums.YesNoType?)) udo.U_PdcSetEn = (YesNoType)model.U_PdcSetEn.Value;
			if (model.U_RscCode != default(string)) udo.U_RscCode = model.U_RscCode;
			if (model.U_AutLftQty != default(string)) udo.U_AutLftQty = model.U_AutLftQty;
			if (model.U_Activity != default(string)) udo.U_Activity = model.U_Activity;
			if (model.U_ActType != default(string)) udo.U_ActType = model.U_ActType;
			if (model.U_PdcDefView != default(string)) udo.U_PdcDefView = model.U_PdcDefView;
			if (model.U_UserSettings != default(string)) udo.U_UserSettings = model.U_UserSettings;
			// Same conversion through YesNoType as in Update.
			if (model.U_TaskListID != default(int?)) udo.U_TaskListID = (int)(YesNoType)model.U_TaskListID.Value;
			if (model.U_ShowDatePick != default(string)) udo.U_ShowDatePick = model.U_ShowDatePick;
			if (model.U_AttFromMOR != default(string)) udo.U_AttFromMOR = model.U_AttFromMOR;
			if (model.U_AttFromBOM != default(string)) udo.U_AttFromBOM = model.U_AttFromBOM;
			if (model.U_AttFromItD != default(string)) udo.U_AttFromItD = model.U_AttFromItD;
			if (model.U_PDCMemo != default(string)) udo.U_PDCMemo = model.U_PDCMemo;
			if (model.U_PDCLocalizations != default(string)) udo.U_PDCLocalizations = model.U_PDCLocalizations;
			if (model.U_PDCSynchLines != default(string)) udo.U_PDCSynchLines = model.U_PDCSynchLines;
			// U_DelayClDialog, like U_TaskListID, goes through YesNoType to int.
			if (model.U_DelayClDialog != default(int?)) udo.U_DelayClDialog = (int)(YesNoType)model.U_DelayClDialog.Value;
			if (model.U_PDCForceTare != default(string)) udo.U_PDCForceTare = model.U_PDCForceTare;
			if (model.U_PDCShowAllTasks != default(string)) udo.U_PDCShowAllTasks = model.U_PDCShowAllTasks;
			if (model.U_PDCReceiptMode != default(string)) udo.U_PDCReceiptMode = model.U_PDCReceiptMode;
			if (model.U_PDCIssueMode != default(string)) udo.U_PDCIssueMode = model.U_PDCIssueMode;
			if (model.U_PDCWeightRangeMode != default(string)) udo.U_PDCWeightRangeMode = model.U_PDCWeightRangeMode;
			if (model.U_PDCConfirmEveryWeight != default(string)) udo.U_PDCConfirmEveryWeight = model.U_PDCConfirmEveryWeight;
			if (model.U_MultipleResourcesView != default(string)) udo.U_MultipleResourcesView = model.U_MultipleResourcesView;
			if (model.U_PDCDfltWhsFromMO != default(string)) udo.U_PDCDfltWhsFromMO = model.U_PDCDfltWhsFromMO;
			// Flags are mapped from Enums.YesNoType to the API YesNoType by numeric value.
			if (model.U_DisRscOccupWrng != default(Enums.YesNoType?)) udo.U_DisRscOccupWrng = (YesNoType)model.U_DisRscOccupWrng.Value;
			if (model.U_PDCAirM != default(Enums.YesNoType?)) udo.U_PDCAirM = (YesNoType)model.U_PDCAirM.Value;
			if (model.U_PDCDOb != default(Enums.YesNoType?)) udo.U_PDCDOb = (YesNoType)model.U_PDCDOb.Value;
			if (model.U_ItemDescriptionFunction != default(string)) udo.U_ItemDescriptionFunction = model.U_ItemDescriptionFunction;
			if (model.U_IssueReceiptFunction != default(string)) udo.U_IssueReceiptFunction = model.U_IssueReceiptFunction;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Extends FillNew by first setting DocEntry, Object and UserSign, which Update and FillNew
        /// never write; the rest repeats the guarded block unchanged.
        /// </summary>
        protected override IPDCSettings FillNewExtended(IPDCSettings udo, Models.Models.PDCSettings.PDCSettings model)
        {
            // These three are written through the string indexer with no null check, so a null
            // model value reaches the indexer as is.
            udo["DocEntry"] = model.DocEntry;
			udo["Object"] = model.Object;
			udo["UserSign"] = model.UserSign;
            // From here on this is identical to FillNew; keep the three blocks in step.
            if (model.Code != default(string)) udo.Code = model.Code;
			if (model.Name != default(string)) udo.Name = model.Name;
			if (model.U_Theme != default(string)) udo.U_Theme = model.U_Theme;
			if (model.U_Color != default(string)) udo.U_Color = model.U_Color;
			if (model.U_Language != default(string)) udo.U_Language = model.U_Language;
			if (model.U_ScrKeyboard != default(Enums.YesNoType?)) udo.U_ScrKeyboard = (YesNoType)model.U_ScrKeyboard.Value;
			if (model.U_WMSSwitchBtn != default(Enums.YesNoType?)) udo.U_WMSSwitchBtn = (YesNoType)model.U_WMSSwitchBtn.Value;
			if (model.U_DflSearch != default(string)) udo.U_DflSearch = model.U_DflSearch;
			if (model.U_MngBoard != default(Enums.YesNoType?)) udo.U_MngBoard = (YesNoType)model.U_MngBoard.Value;
			if (model.U_PdcSetEn != default(Enums.YesNoType?)) udo.U_PdcSetEn = (YesNoType)model.U_PdcSetEn.Value;
			if (model.U_RscCode != default(string)) udo.U_RscCode = model.U_RscCode;
			if (model.U_AutLftQty != default(string)) udo.U_AutLftQty = model.U_AutLftQty;
			if (model.U_Activity != default(string)) udo.U_Activity = model.U_Activity;
			if (model.U_ActType != default(string)) udo.U_ActType = model.U_ActType;
			if (model.U_PdcDefView != default(string)) udo.U_PdcDefView = model.U_PdcDefView;
			if (model.U_UserSettings != default(string)) udo.U_UserSettings = model.U_UserSettings;
			// Same conversion through YesNoType and back to int as in Update and FillNew.
			if (model.U_TaskListID != default(int?)) udo.U_TaskListID = (int)(YesNoType)model.U_TaskListID.Value;
			if (model.U_ShowDatePick != default(string)) udo.U_ShowDatePick = model.U_ShowDatePick;
			if (model.U_AttFromMOR != default(string)) udo.U_AttFromMOR = model.U_AttFromMOR;
			if (model.U_AttFromBOM != default(string)) udo.U_AttFromBOM = model.U_AttFromBOM;
			if (model.U_AttFromItD != default(string)) udo.U_AttFromItD = model.U_AttFromItD;
			if (model.U_PDCMemo != default(string)) udo.U_PDCMemo = model.U_PDCMemo;
			if (model.U_PDCLocalizations != default(string)) udo.U_PDCLocalizations = model.U_PDCLocalizations;
			if (model.U_PDCSynchLines != default(string)) udo.U_PDCSynchLines = model.U_PDCSynchLines;
			if (model.U_DelayClDialog != default(int?)) udo.U_DelayClDialog = (int)(YesNoType)model.U_DelayClDialog.Value;
			if (model.U_PDCForceTare != default(string)) udo.U_PDCForceTare = model.U_PDCForceTare;
			if (model.U_PDCShowAllTasks != default(string)) udo.U_PDCShowAllTasks = model.U_PDCShowAllTasks;
			if (model.U_PDCReceiptMode != default(string)) udo.U_PDCReceiptMode = model.U_PDCReceiptMode;
			if (model.U_PDCIssueMode != default(string)) udo.U_PDCIssueMode = model.U_PDCIssueMode;
			if (model.U_PDCWeightRangeMode != default(string)) udo.U_PDCWeightRangeMode = model.U_PDCWeightRangeMode;
			if (model.U_PDCConfirmEveryWeight != default(string)) udo.U_PDCConfirmEveryWeight = model.U_PDCConfirmEveryWeight;
			if (model.U_MultipleResourcesView != default(string)) udo.U_MultipleResourcesView = model.U_MultipleResourcesView;
			if (model.U_PDCDfltWhsFromMO != default(string)) udo.U_PDCDfltWhsFromMO = model.U_PDCDfltWhsFromMO;
			// Last three flags, converted by numeric value like the others.
			if (model.U_DisRscOccupWrng != default(Enums.YesNoType?)) udo.U_DisRscOccupWrng = (YesNoType)model.U_DisRscOccupWrng.Value;
			if (model.U_PDCAirM != default(Enums.YesNoType?)) udo.U_PDCAirM = (YesNoType)model.U_PDCAirM.Value;
			if (model.U_PDCDOb != default(Enums.YesNoType?)) udo.U_PDCDOb = (YesNoType)model.U_PDCDOb.Value;
			if (model.U_ItemDescriptionFunction != default(string)) udo.U_ItemDescriptionFunction = model.U_ItemDescriptionFunction;
			if (model.U_IssueReceiptFunction != default(string)) udo.U_IssueReceiptFunction = model.U_IssueReceiptFunction;

            // As in the other methods, the UDF copy comes after every typed field.
            this.UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
