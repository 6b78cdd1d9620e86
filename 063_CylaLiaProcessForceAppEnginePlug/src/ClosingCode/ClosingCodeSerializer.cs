/*
 * Maps closing code records between the API object and the plugin model. ToModel copies Code,
 * Name, the closing code name and the type. All three write paths then copy each of those four
 * values only when the model supplies it, with UDFsToUdo last. The type is a separate enum on each
 * side, and the casts between them keep the underlying number, so members correspond only by
 * value.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ClosingCode
{
    public class ClosingCodeSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode.ClosingCode, IClosingCode>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode.ClosingCode ToModel(IClosingCode udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode.ClosingCode()
            {
                Code = udo.Code,
                Name = udo.Name,
                U_ClosingCodeName = udo.U_ClosingCodeName,
                U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ClosingCodeType?)(udo.U_Type)
            };

            this.UDFsToModel(udo, model);

            
            return model;
        }
        public override IClosingCode Update(IClosingCode udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode.ClosingCode model)
        {
			// Code and Name are guarded like the rest, so an update that carries no Code keeps the
			// existing key.
			if (model.Code != null)
				udo.Code = model.Code;

			if (model.Name != null)
				udo.Name = model.Name;

			if (model.U_ClosingCodeName != null)
				udo.U_ClosingCodeName = model.U_ClosingCodeName;

			// Unwraps the nullable model enum and casts it back by value to the API enum.
			if (model.U_Type != null)
				udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode.ClosingCodeType)(model.U_Type.Value);
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        public override IClosingCode FillNew(IClosingCode udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode.ClosingCode model)
        {
            
			if (model.Code != null)
				udo.Code = model.Code;

			if (model.Name != null)
				udo.Name = model.Name;

			if (model.U_ClosingCodeName != null)
				udo.U_ClosingCodeName = model.U_ClosingCodeName;

			if (model.U_Type != null)
				udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode.ClosingCodeType)(model.U_Type.Value);
            this.UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Identical to FillNew; no system fields are written through the indexer here.
        /// </summary>
        protected override IClosingCode FillNewExtended(IClosingCode udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode.ClosingCode model)
        {
            
			if (model.Code != null)
				udo.Code = model.Code;

			if (model.Name != null)
				udo.Name = model.Name;

			if (model.U_ClosingCodeName != null)
				udo.U_ClosingCodeName = model.U_ClosingCodeName;

			if (model.U_Type != null)
				udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode.ClosingCodeType)(model.U_Type.Value);
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
