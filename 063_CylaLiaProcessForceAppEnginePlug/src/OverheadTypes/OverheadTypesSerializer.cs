/*
 * Converts the API overhead-type record (IOverheadTypes) into the plugin's OverheadTypes model and
 * back. ToModel reads Code, Name and U_Type. Update and FillNew write back only U_Type.
 * FillNewExtended also sets Code and Name through the record's string indexer. Each method hands
 * off to the base class UDF helper last.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.Costing.OverheadTypes;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OverheadTypes;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OverheadTypes
{
    public class OverheadTypesSerializer : ProcessForceUdoBeanSerializer<Models.Models.OverheadTypes.OverheadTypes, IOverheadTypes>
    {
        public override Models.Models.OverheadTypes.OverheadTypes ToModel(IOverheadTypes udo)
        {
            Models.Models.OverheadTypes.OverheadTypes i = new Models.Models.OverheadTypes.OverheadTypes();
			i.Code = udo.Code;
			i.Name = udo.Name;
			// The cast maps the API enum onto the model's nullable enum by underlying number, so
			// the two enums must keep matching values.
			i.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OverheadType?)(udo.U_Type);

            this.UDFsToModel(udo, i);
            return i;
        }

        public override IOverheadTypes Update(IOverheadTypes udo, Models.Models.OverheadTypes.OverheadTypes model)
        {
            // A null model U_Type leaves the record's current value as it is; Code and Name are
            // never written here.
            if (model.U_Type != default(Enums.OverheadType?)) udo.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.OverheadType)(model.U_Type.Value);
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        public override IOverheadTypes FillNew(IOverheadTypes udo, Models.Models.OverheadTypes.OverheadTypes model)
        {
            if (model.U_Type != default(Enums.OverheadType?)) udo.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.OverheadType)(model.U_Type.Value);
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        protected override IOverheadTypes FillNewExtended(IOverheadTypes udo, Models.Models.OverheadTypes.OverheadTypes model)
        {
            // Code and Name go through the indexer with no null check, unlike the guarded U_Type
            // below.
            udo["Code"] = model.Code;
			udo["Name"] = model.Name;
            if (model.U_Type != default(Enums.OverheadType?)) udo.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.OverheadType)(model.U_Type.Value);
            this.UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
