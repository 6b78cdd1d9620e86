/*
 * Maps an expiry-date evaluation template document to and from its flat model. ToModel copies the
 * code, name, remarks and template text out of the document. Update, FillNew and FillNewExtended
 * write the same fields back with identical bodies: each skips any null model property so the
 * document keeps its stored value, then passes the user-defined fields to UDFsToUdo. No child rows
 * are involved, so one document maps to exactly one model.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ExpiryDateEvalTemplate
{
    #region using

    using CylaLia.ProcessForce.API.Documents.ExpiryDateEvalTemplate;

    #endregion using

    public class ExpiryDateEvalTemplateSerializer : ProcessForceUdoBeanSerializer<Models.Models.ExpiryDateEvalTemplate.ExpiryDateEvalTemplate, IExpiryDateEvalTemplate>
    {
        public override Models.Models.ExpiryDateEvalTemplate.ExpiryDateEvalTemplate ToModel(IExpiryDateEvalTemplate udo)
        {
            // Every property is copied as it stands, so a null field on the document comes through
            // as null on the model.
            var model = new Models.Models.ExpiryDateEvalTemplate.ExpiryDateEvalTemplate();

            model.Code = udo.Code;
            model.U_TemplateName = udo.U_TemplateName;
            model.U_Remarks = udo.U_Remarks;
            model.U_Template = udo.U_Template;
            UDFsToModel(udo, model);

            return model;
        }

        public override IExpiryDateEvalTemplate Update(IExpiryDateEvalTemplate udo, Models.Models.ExpiryDateEvalTemplate.ExpiryDateEvalTemplate model)
        {
            // A null model property means "not supplied." For example, a model carrying only
            // U_Remarks changes just the remarks and leaves Code, U_TemplateName and U_Template as
            // stored.
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.U_TemplateName != null)
                udo.U_TemplateName = model.U_TemplateName;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_Template != null)
                udo.U_Template = model.U_Template;
            UDFsToUdo(udo, model, true);

            return udo;
        }

        public override IExpiryDateEvalTemplate FillNew(IExpiryDateEvalTemplate udo, Models.Models.ExpiryDateEvalTemplate.ExpiryDateEvalTemplate model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.U_TemplateName != null)
                udo.U_TemplateName = model.U_TemplateName;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_Template != null)
                udo.U_Template = model.U_Template;
            UDFsToUdo(udo, model, true);

            return udo;
        }

        protected override IExpiryDateEvalTemplate FillNewExtended(IExpiryDateEvalTemplate udo, Models.Models.ExpiryDateEvalTemplate.ExpiryDateEvalTemplate model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.U_TemplateName != null)
                udo.U_TemplateName = model.U_TemplateName;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_Template != null)
                udo.U_Template = model.U_Template;
            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
