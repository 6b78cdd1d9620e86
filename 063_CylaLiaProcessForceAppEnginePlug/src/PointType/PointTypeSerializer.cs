/*
 * Maps point type records between the API's IPointType object and the plugin's PointType model.
 * ToModel copies the four fields out, while Update, FillNew and FillNewExtended copy them back in
 * with identical bodies. The three write methods share one rule: a null model property leaves the
 * object's value as it is, so a caller can send a partial model without clearing fields.
 * User-defined fields are copied last in every method through base-class helpers.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PointType;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PointType
{
    public class PointTypeSerializer : ProcessForceUdoBeanSerializer<Models.Models.PointType.PointType, IPointType>
    {
        public override Models.Models.PointType.PointType ToModel(IPointType udo)
        {
            // Every field is copied as it stands, null included, because the read direction has no
            // partial-update rule.
            var model = new Models.Models.PointType.PointType()
            {
                Code = udo.Code,                
                Name = udo.Name,                
                U_Description = udo.U_Description,                
                U_ClassCode = udo.U_ClassCode
            };
            UDFsToModel(udo, model);
            return model;
        }

        public override IPointType Update(IPointType udo, Models.Models.PointType.PointType model)
        {
            // Only non-null values are written; for example, a model with only Name set changes
            // the name and keeps the stored code, description and class code.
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

        public override IPointType FillNew(IPointType udo, Models.Models.PointType.PointType model)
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

        protected override IPointType FillNewExtended(IPointType udo, Models.Models.PointType.PointType model)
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
