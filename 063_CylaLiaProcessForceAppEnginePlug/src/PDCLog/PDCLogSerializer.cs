/*
 * Maps an API PDC log record (IPDCLog) to the plugin's PDCLog model and back. ToModel copies the
 * system fields Code, Name, DocEntry, Object and UserSign along with every U_ field. Update and
 * FillNew write only the U_ fields, each guarded so that a null model value keeps whatever the
 * record already holds. FillNewExtended first pushes the five system fields through the record's
 * string indexer, then runs the same guarded block. All methods call the base class UDF helper
 * last.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.PDCLog;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCLog;

using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PDCLog
{
    public class PDCLogSerializer : ProcessForceUdoBeanSerializer<Models.Models.PDCLog.PDCLog, IPDCLog>
    {
        /// <summary>
        /// Builds a fresh model each call; U_DirAcces is the only field that changes type, from the
        /// API YesNoType to the model's nullable one.
        /// </summary>
        public override Models.Models.PDCLog.PDCLog ToModel(IPDCLog udo)
        {
            Models.Models.PDCLog.PDCLog i = new Models.Models.PDCLog.PDCLog();
			i.Code = udo.Code;
			i.Name = udo.Name;
			i.DocEntry = udo.DocEntry;
			i.Object = udo.Object;
			i.UserSign = udo.UserSign;
			i.U_EmplID = udo.U_EmplID;
			i.U_PDCLogin = udo.U_PDCLogin;
			i.U_ActType = udo.U_ActType;
			i.U_DirAcces = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_DirAcces);
			i.U_Client = udo.U_Client;
			i.U_User = udo.U_User;
			i.U_SAPUSerID = udo.U_SAPUSerID;
			i.U_Date = udo.U_Date;
			i.U_Time = udo.U_Time;

            this.UDFsToModel(udo, i);
            return i;
        }

        /// <summary>
        /// Every check compares with null, not with zero or empty. So U_EmplID = 0 or U_Client = ""
        /// is written to the record, while U_EmplID = null leaves it untouched. The system fields
        /// are not written.
        /// </summary>
        public override IPDCLog Update(IPDCLog udo, Models.Models.PDCLog.PDCLog model)
        {
            if (model.U_EmplID != default(int?)) udo.U_EmplID = model.U_EmplID.Value;
			if (model.U_PDCLogin != default(string)) udo.U_PDCLogin = model.U_PDCLogin;
			if (model.U_ActType != default(string)) udo.U_ActType = model.U_ActType;
			// The model enum goes back to the API enum by its numeric value.
			if (model.U_DirAcces != default(Enums.YesNoType?)) udo.U_DirAcces = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DirAcces.Value);
			if (model.U_Client != default(string)) udo.U_Client = model.U_Client;
			if (model.U_User != default(string)) udo.U_User = model.U_User;
			if (model.U_SAPUSerID != default(int?)) udo.U_SAPUSerID = model.U_SAPUSerID.Value;
			// U_Date and U_Time are guarded separately, so a model with only U_Date set changes
			// the date and keeps the stored time.
			if (model.U_Date != default(DateTime?)) udo.U_Date = model.U_Date.Value;
			if (model.U_Time != default(DateTime?)) udo.U_Time = model.U_Time.Value;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Same guarded assignments as Update, field for field; keep the two in step.
        /// </summary>
        public override IPDCLog FillNew(IPDCLog udo, Models.Models.PDCLog.PDCLog model)
        {
            if (model.U_EmplID != default(int?)) udo.U_EmplID = model.U_EmplID.Value;
			if (model.U_PDCLogin != default(string)) udo.U_PDCLogin = model.U_PDCLogin;
			if (model.U_ActType != default(string)) udo.U_ActType = model.U_ActType;
			if (model.U_DirAcces != default(Enums.YesNoType?)) udo.U_DirAcces = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DirAcces.Value);
			if (model.U_Client != default(string)) udo.U_Client = model.U_Client;
			if (model.U_User != default(string)) udo.U_User = model.U_User;
			if (model.U_SAPUSerID != default(int?)) udo.U_SAPUSerID = model.U_SAPUSerID.Value;
			if (model.U_Date != default(DateTime?)) udo.U_Date = model.U_Date.Value;
			if (model.U_Time != default(DateTime?)) udo.U_Time = model.U_Time.Value;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        protected override IPDCLog FillNewExtended(IPDCLog udo, Models.Models.PDCLog.PDCLog model)
        {
            // These five system fields are assigned unconditionally, so a null in the model
            // reaches the indexer as is.
            udo["Code"] = model.Code;
			udo["Name"] = model.Name;
			udo["DocEntry"] = model.DocEntry;
			udo["Object"] = model.Object;
			udo["UserSign"] = model.UserSign;
            if (model.U_EmplID != default(int?)) udo.U_EmplID = model.U_EmplID.Value;
			if (model.U_PDCLogin != default(string)) udo.U_PDCLogin = model.U_PDCLogin;
			if (model.U_ActType != default(string)) udo.U_ActType = model.U_ActType;
			if (model.U_DirAcces != default(Enums.YesNoType?)) udo.U_DirAcces = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_DirAcces.Value);
			if (model.U_Client != default(string)) udo.U_Client = model.U_Client;
			if (model.U_User != default(string)) udo.U_User = model.U_User;
			if (model.U_SAPUSerID != default(int?)) udo.U_SAPUSerID = model.U_SAPUSerID.Value;
			if (model.U_Date != default(DateTime?)) udo.U_Date = model.U_Date.Value;
			if (model.U_Time != default(DateTime?)) udo.U_Time = model.U_Time.Value;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
