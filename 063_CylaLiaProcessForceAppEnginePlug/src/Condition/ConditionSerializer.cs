/*
 * Converts condition records in both directions between the API's ICondition object and the
 * G.Condition model. ToModel copies four fixed fields into a new model. Update, FillNew and
 * FillNewExtended have identical bodies: each copies only the non-null model values onto the udo
 * it is given, so a field left null keeps whatever the udo already holds. Every path ends by
 * calling UDFsToModel or UDFsToUdo after the fixed fields are set.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition;
using G = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Condition;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Condition
{
    public class ConditionSerializer : ProcessForceUdoBeanSerializer<G.Condition, ICondition>
    {
        public override G.Condition ToModel(ICondition udo)
        {
            // Builds a fresh model on every call and copies the values directly, so a null on the
            // udo comes through as null.
            var model = new G.Condition();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Description = udo.U_Description;
            model.U_ClassCode = udo.U_ClassCode;
            UDFsToModel(udo, model);
            return model;
        }
        
        
        public override ICondition Update(ICondition udo, G.Condition model)
        {
            // Null means "not supplied." For example, a model with Name "A" and Code null renames
            // the udo and keeps its Code.
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_ClassCode != null)
                udo.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Same body as Update, so a new udo gets only the fields the model fills.
        /// </summary>
        public override ICondition FillNew(ICondition udo, G.Condition model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_ClassCode != null)
                udo.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Also the same body; it copies no extra fields here.
        /// </summary>
        protected override ICondition FillNewExtended(ICondition udo, G.Condition model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_ClassCode != null)
                udo.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
