/*
 * Maps inspection method records between the plugin model and the IMethod object. ToModel copies
 * Code, Name, U_Description and U_ClassCode and then calls UDFsToModel. Update, FillNew and
 * FillNewExtended write each of the four back only when it is not null, then end with
 * UDFsToUdo(udo, model, true), returning the object they were given.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Method;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Method;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Method
{
    public class MethodSerializer : ProcessForceUdoBeanSerializer<Models.Models.Method.Method, IMethod>
    {
        public override Models.Models.Method.Method ToModel(IMethod udo)
        {
            var model = new Models.Models.Method.Method();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Description = udo.U_Description;
            model.U_ClassCode = udo.U_ClassCode;
            UDFsToModel(udo, model);
            return model;
        }
        /// <summary>
        /// A null field keeps the object's value, while an empty string overwrites it. For example,
        /// a model with only Name set renames the record and leaves Code, U_Description and
        /// U_ClassCode unchanged.
        /// </summary>
        public override IMethod Update(IMethod udo, Models.Models.Method.Method model)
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
        public override IMethod FillNew(IMethod udo, Models.Models.Method.Method model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_ClassCode != null)
                udo.U_ClassCode = model.U_ClassCode;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Repeats the four guarded assignments of Update and FillNew, so the mapping must be kept
        /// identical across all three.
        /// </summary>
        protected override IMethod FillNewExtended(IMethod udo, Models.Models.Method.Method model)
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
