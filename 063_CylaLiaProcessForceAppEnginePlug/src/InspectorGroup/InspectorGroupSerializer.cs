/*
 * Converts inspector-group records between the API's IInspectorGroup and the plugin's
 * InspectorGroupModel. ToModel copies Code, Name, the system fields and the three U_InsGrp fields,
 * then calls UDFsToModel. Update writes only the non-null U_ fields. FillNew always writes the
 * group code. FillNewExtended also writes Code, Name, DocEntry, Object, LogInst and UserSign
 * through the string indexer.
 */
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectorGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorGroup;
using InspectorGroupModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorGroup.InspectorGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.InspectorGroup
{
    public class InspectorGroupSerializer : ProcessForceUdoBeanSerializer<InspectorGroupModel, IInspectorGroup>
    {
        /// <summary>
        /// Every field is copied, including nulls, before UDFsToModel runs.
        /// </summary>
        public override InspectorGroupModel ToModel(IInspectorGroup udo)
        {
            var model = new InspectorGroupModel
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_InsGrpCode = udo.U_InsGrpCode,
                U_InsGrpName = udo.U_InsGrpName,
                U_InsGrpRemarks = udo.U_InsGrpRemarks
            };
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// The code, name and remarks are only written when non-null, so a partial update keeps
        /// them.
        /// </summary>
        public override IInspectorGroup Update(IInspectorGroup udo, InspectorGroupModel model)
        {
            // Code, Name and the system fields are outside Update's reach.
            if (model.U_InsGrpCode != null)
                udo.U_InsGrpCode = model.U_InsGrpCode;
            if (model.U_InsGrpName != null)
                udo.U_InsGrpName = model.U_InsGrpName;

            if (model.U_InsGrpRemarks != null)
                udo.U_InsGrpRemarks = model.U_InsGrpRemarks;

            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// New groups: the code is always set, optional fields only when given.
        /// </summary>
        public override IInspectorGroup FillNew(IInspectorGroup udo, InspectorGroupModel model)
        {
            // Assigned even when null, so a model without U_InsGrpCode leaves the new record with
            // a null code. In Update, by contrast, null means "keep".
            udo.U_InsGrpCode = model.U_InsGrpCode;
            if (model.U_InsGrpName != null)
                udo.U_InsGrpName = model.U_InsGrpName;

            if (model.U_InsGrpRemarks != null)
                udo.U_InsGrpRemarks = model.U_InsGrpRemarks;
            UDFsToUdo(udo, model, true);

            return udo;
        }

        protected override IInspectorGroup FillNewExtended(IInspectorGroup udo, InspectorGroupModel model)
        {
            // Unguarded indexer writes run before the typed fields, so nulls in Code, Name or the
            // system fields are passed to the udo. UDFsToUdo still runs last.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_InsGrpCode = model.U_InsGrpCode;
            if (model.U_InsGrpName != null)
                udo.U_InsGrpName = model.U_InsGrpName;

            if (model.U_InsGrpRemarks != null)
                udo.U_InsGrpRemarks = model.U_InsGrpRemarks;
            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
