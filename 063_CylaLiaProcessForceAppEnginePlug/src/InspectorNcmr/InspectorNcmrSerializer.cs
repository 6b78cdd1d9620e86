/*
 * Converts inspector records between the API's IInspectorNcmr and the plugin's InspectorNcmrModel.
 * The field set and logic are the same as InspectorSerializer's. ToModel copies everything and
 * then calls UDFsToModel. Update writes only non-null U_ fields. FillNew forces U_InsCode.
 * FillNewExtended also writes Code, Name, DocEntry, Object, LogInst and UserSign through the
 * string indexer.
 */
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectorNcmr;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorNcmr;
using InspectorNcmrModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorNcmr.InspectorNcmr;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.InspectorNcmr
{
    public class InspectorNcmrSerializer : ProcessForceUdoBeanSerializer<InspectorNcmrModel, IInspectorNcmr>
    {
        /// <summary>
        /// Copies all eleven fixed fields without any condition, so nulls in the udo arrive as
        /// nulls in the model.
        /// </summary>
        public override InspectorNcmrModel ToModel(IInspectorNcmr udo)
        {
            var model = new InspectorNcmrModel
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_InsCode = udo.U_InsCode,
                U_InsRemarks = udo.U_InsRemarks,
                U_InsGrpCode = udo.U_InsGrpCode,
                U_WhsCode = udo.U_WhsCode,
                U_EmployeeId = udo.U_EmployeeId
            };
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Fields are skipped when null so a partial update leaves them unchanged.
        /// </summary>
        public override IInspectorNcmr Update(IInspectorNcmr udo, InspectorNcmrModel model)
        {
            // Code, Name and the system fields are never written by Update, so a partial update
            // cannot change a record's key fields through this method.
            if (model.U_InsCode != null)
                udo.U_InsCode = model.U_InsCode;
            if (model.U_InsRemarks != null)
                udo.U_InsRemarks = model.U_InsRemarks;

            if (model.U_InsGrpCode != null)
                udo.U_InsGrpCode = model.U_InsGrpCode;

            if (model.U_WhsCode != null)
                udo.U_WhsCode = model.U_WhsCode;

            if (model.U_EmployeeId != null)
                udo.U_EmployeeId = model.U_EmployeeId;

            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Fills a new record with the same null-skipping rules as Update, except that U_InsCode is
        /// always written.
        /// </summary>
        public override IInspectorNcmr FillNew(IInspectorNcmr udo, InspectorNcmrModel model)
        {
            // A null U_InsCode reaches the new udo as null. The guards on the remaining four
            // fields match Update.
            udo.U_InsCode = model.U_InsCode;
            if (model.U_InsRemarks != null)
                udo.U_InsRemarks = model.U_InsRemarks;

            if (model.U_InsGrpCode != null)
                udo.U_InsGrpCode = model.U_InsGrpCode;

            if (model.U_WhsCode != null)
                udo.U_WhsCode = model.U_WhsCode;

            if (model.U_EmployeeId != null)
                udo.U_EmployeeId = model.U_EmployeeId;
            UDFsToUdo(udo, model, true);

            return udo;
        }

        protected override IInspectorNcmr FillNewExtended(IInspectorNcmr udo, InspectorNcmrModel model)
        {
            // The indexer writes have no guards and run before the typed assignments. A model
            // carrying Code = null therefore writes null to Code, and after that the logic is the
            // same as FillNew.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_InsCode = model.U_InsCode;
            if (model.U_InsRemarks != null)
                udo.U_InsRemarks = model.U_InsRemarks;

            if (model.U_InsGrpCode != null)
                udo.U_InsGrpCode = model.U_InsGrpCode;

            if (model.U_WhsCode != null)
                udo.U_WhsCode = model.U_WhsCode;

            if (model.U_EmployeeId != null)
                udo.U_EmployeeId = model.U_EmployeeId;
            // Called last so that it sees every fixed field already set, in the same order as
            // Update and FillNew.
            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
