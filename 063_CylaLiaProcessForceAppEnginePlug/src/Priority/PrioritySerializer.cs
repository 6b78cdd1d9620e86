/*
 * Maps plant maintenance priorities between IPriority and the plugin's Priority model. ToModel
 * copies code, name, description, order and the default flag, converting the flag between the two
 * YesNoType enums, and then calls the inherited UDFsToModel. Update, FillNew and FillNewExtended
 * all run the same guarded assignments. Each field is written to udo only when the model value is
 * non-null, and then UDFsToUdo is called with true.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Priority;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Priority;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Priority
{
    public class PrioritySerializer : ProcessForceUdoBeanSerializer<Models.Models.Priority.Priority, IPriority>
    {
        public override Models.Models.Priority.Priority ToModel(IPriority udo)
        {
            // U_IsDefault is cast between two distinct YesNoType enums. The cast matches members
            // by underlying number, not by name, so both enums must give each member the same
            // number.
            var result = new Models.Models.Priority.Priority
            {
                Code = udo.Code,
                Name = udo.Name,
                U_Description = udo.U_Description,
                U_Order = udo.U_Order,
                U_IsDefault = (YesNoType) udo.U_IsDefault
            };
            UDFsToModel(udo, result);
            return result;
        }

        public override IPriority Update(IPriority udo, Models.Models.Priority.Priority model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            if (model.U_Description != null) udo.U_Description = (string) model.U_Description;
            // The null check comes before the (int) cast, so an absent order leaves udo.U_Order as
            // it was instead of being cast.
            if (model.U_Order != null) udo.U_Order = (int) model.U_Order;
            // The model enum is cast to itself and then to the API enum. A model value with
            // underlying number 1 becomes the API member numbered 1.
            if (model.U_IsDefault != null) udo.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_IsDefault);
            UDFsToUdo(udo, model, true);
            return udo;
        }

        public override IPriority FillNew(IPriority udo, Models.Models.Priority.Priority model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            if (model.U_Description != null) udo.U_Description = (string) model.U_Description;
            if (model.U_Order != null) udo.U_Order = (int) model.U_Order;
            if (model.U_IsDefault != null) udo.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_IsDefault);
            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Runs the same assignments as FillNew. Unlike some other serializers, this one writes no
        /// field through the indexer here.
        /// </summary>
        protected override IPriority FillNewExtended(IPriority udo, Models.Models.Priority.Priority model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            if (model.U_Description != null) udo.U_Description = (string) model.U_Description;
            if (model.U_Order != null) udo.U_Order = (int) model.U_Order;
            if (model.U_IsDefault != null) udo.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_IsDefault);
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
