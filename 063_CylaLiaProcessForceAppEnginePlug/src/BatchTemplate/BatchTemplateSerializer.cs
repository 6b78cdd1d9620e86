/*
 * Maps batch template UDO beans to the plugin's BatchTemplate model and back. ToModel copies the
 * system columns, then the template, date format and counter fields in both their plain and
 * Supp-prefixed forms, then the UDFs. Update and FillNew share one body. It writes non-null fields
 * only, except U_TemplateName, which is always written. FillNewExtended first pushes Name,
 * DocEntry, Object, LogInst and UserSign through the string indexer and then repeats that body.
 */
using CylaLia.ProcessForce.API.Documents.BatchTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BatchTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BatchTemplate
{
    /// <summary>
    /// The model type is written with its full namespace because, inside this BatchTemplate
    /// namespace, the bare name BatchTemplate would resolve to the namespace rather than the model
    /// class.
    /// </summary>
    public class BatchTemplateSerializer : ProcessForceUdoBeanSerializer<Models.Models.BatchTemplate.BatchTemplate, IBatchTemplate>
    {
        public override Models.Models.BatchTemplate.BatchTemplate ToModel(IBatchTemplate udo)
        {
            Models.Models.BatchTemplate.BatchTemplate result = new();
            result.Code = udo.Code;
            result.Name = udo.Name;
            result.DocEntry = udo.DocEntry;
            result.Object = udo.Object;
            result.LogInst = udo.LogInst;
            result.UserSign = udo.UserSign;
            result.U_TemplateName = udo.U_TemplateName;
            result.U_Remarks = udo.U_Remarks;
            result.U_Template = udo.U_Template;
            result.U_DateFormat = udo.U_DateFormat;
            result.U_Counter = udo.U_Counter;
            result.U_SuppTemplate = udo.U_SuppTemplate;
            result.U_SuppDateFormat = udo.U_SuppDateFormat;
            result.U_SuppCounter = udo.U_SuppCounter;
            UDFsToModel(udo, result);
            return result;
        }

        public override IBatchTemplate Update(IBatchTemplate udo, Models.Models.BatchTemplate.BatchTemplate model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            // U_TemplateName is the only field written without a null check, so a model with no
            // template name passes null through to the bean instead of keeping the bean's existing
            // value.
            udo.U_TemplateName = model.U_TemplateName;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_Template != null)
                udo.U_Template = model.U_Template;
            if (model.U_DateFormat != null)
                udo.U_DateFormat = model.U_DateFormat;
            // The counter is converted with an explicit int cast after unwrapping. The Supp
            // counter below follows the same pattern.
            if (model.U_Counter.HasValue)
                udo.U_Counter = (int)model.U_Counter.Value;
            if (model.U_SuppTemplate != null)
                udo.U_SuppTemplate = model.U_SuppTemplate;
            if (model.U_SuppDateFormat != null)
                udo.U_SuppDateFormat = model.U_SuppDateFormat;
            if (model.U_SuppCounter.HasValue)
                udo.U_SuppCounter = (int)model.U_SuppCounter.Value;
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Used for new beans with the same body as Update, so Name, DocEntry and the other system
        /// columns stay untouched.
        /// </summary>
        public override IBatchTemplate FillNew(IBatchTemplate udo, Models.Models.BatchTemplate.BatchTemplate model)
        {
            if (model.Code != null)
                udo.Code = model.Code;

            udo.U_TemplateName = model.U_TemplateName;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_Template != null)
                udo.U_Template = model.U_Template;
            if (model.U_DateFormat != null)
                udo.U_DateFormat = model.U_DateFormat;
            if (model.U_Counter.HasValue)
                udo.U_Counter = (int)model.U_Counter.Value;
            if (model.U_SuppTemplate != null)
                udo.U_SuppTemplate = model.U_SuppTemplate;
            if (model.U_SuppDateFormat != null)
                udo.U_SuppDateFormat = model.U_SuppDateFormat;
            if (model.U_SuppCounter.HasValue)
                udo.U_SuppCounter = (int)model.U_SuppCounter.Value;
            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Writes the system columns by column name before anything else, with no null checks, so
        /// null model values reach the bean here. Name is set only on this path, because Update and
        /// FillNew never touch it.
        /// </summary>
        protected override IBatchTemplate FillNewExtended(IBatchTemplate udo, Models.Models.BatchTemplate.BatchTemplate model)
        {
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // The remaining steps repeat FillNew, so Code is still guarded by a null check even
            // though the system columns above are not.
            if (model.Code != null)
                udo.Code = model.Code;

            udo.U_TemplateName = model.U_TemplateName;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_Template != null)
                udo.U_Template = model.U_Template;
            if (model.U_DateFormat != null)
                udo.U_DateFormat = model.U_DateFormat;
            if (model.U_Counter.HasValue)
                udo.U_Counter = (int)model.U_Counter.Value;
            if (model.U_SuppTemplate != null)
                udo.U_SuppTemplate = model.U_SuppTemplate;
            if (model.U_SuppDateFormat != null)
                udo.U_SuppDateFormat = model.U_SuppDateFormat;
            if (model.U_SuppCounter.HasValue)
                udo.U_SuppCounter = (int)model.U_SuppCounter.Value;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
