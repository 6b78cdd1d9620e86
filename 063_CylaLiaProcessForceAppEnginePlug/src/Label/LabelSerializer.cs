/*
 * Converts label records between the document interface and the transfer model. ToModel copies
 * header values, label code, name and remarks, plus user-defined fields, into a new model. Unlike
 * the item text serializers, every write method here skips a null label code, creation included.
 * Update and FillNew therefore apply identical field rules.
 */
using CylaLia.ProcessForce.API.Documents.Label;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Label;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Label
{
    using Label = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Label.Label;

    public class LabelSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Label.Label, CylaLia.ProcessForce.API.Documents.Label.ILabel>
    {
        public override Label ToModel(ILabel udo)
        {
            var model = new Label();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_LabelCode = udo.U_LabelCode;
            model.U_LabelName = udo.U_LabelName;
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);

            return model;
        }

        /// <summary>
        /// A null model field keeps the stored value. Header values are never written here.
        /// </summary>
        public override ILabel Update(ILabel udo, Label model)
        {
            if (model.U_LabelCode != null) udo.U_LabelCode = model.U_LabelCode;
            if (model.U_LabelName != null) udo.U_LabelName = model.U_LabelName;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Same body as Update. With a model whose U_LabelCode is null and U_LabelName set, only
        /// the name reaches the new record.
        /// </summary>
        public override ILabel FillNew(ILabel udo, Label model)
        {
            if (model.U_LabelCode != null) udo.U_LabelCode = model.U_LabelCode;
            if (model.U_LabelName != null) udo.U_LabelName = model.U_LabelName;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Adds the six header values through the string indexer, written even when null. The
        /// FillNew field rules and user-defined fields follow.
        /// </summary>
        protected override ILabel FillNewExtended(ILabel udo, Label model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_LabelCode != null) udo.U_LabelCode = model.U_LabelCode;
            if (model.U_LabelName != null) udo.U_LabelName = model.U_LabelName;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
