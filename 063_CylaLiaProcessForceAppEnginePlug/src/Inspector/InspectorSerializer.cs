/*
 * Converts inspector records between the API's IInspector and the plugin's InspectorModel. ToModel
 * copies Code, Name, the system fields and the five U_ fields, then calls UDFsToModel. The write
 * methods differ only in what they force. Update guards every field, FillNew always writes
 * U_InsCode, and FillNewExtended also writes Code, Name and the system fields through the string
 * indexer.
 */
using CylaLia.ProcessForce.API.Documents.QualityControl.Inspector;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Inspector;
using InspectorModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Inspector.Inspector;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Inspector
{
    public class InspectorSerializer : ProcessForceUdoBeanSerializer<InspectorModel, IInspector>
    {
        /// <summary>
        /// Copies all fields without any condition, so nulls in the udo become nulls in the model.
        /// </summary>
        public override InspectorModel ToModel(IInspector udo)
        {
            var model = new InspectorModel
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
        /// Fields are only written when the model supplies them, so omitted fields keep their
        /// stored values.
        /// </summary>
        public override IInspector Update(IInspector udo, InspectorModel model)
        {
            // Code, Name and the system fields are never written here, so Update leaves them as
            // stored.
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
        /// U_InsCode unconditional, the rest only when non-null.
        /// </summary>
        public override IInspector FillNew(IInspector udo, InspectorModel model)
        {
            // A model without U_InsCode sets the new record's code to null rather than leaving the
            // udo's prior value. This differs from Update, where null means "keep".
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

        protected override IInspector FillNewExtended(IInspector udo, InspectorModel model)
        {
            // Six unguarded indexer writes come first, so a null Code or Name is passed straight
            // through. The typed assignments that follow are the same as in FillNew.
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
            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
