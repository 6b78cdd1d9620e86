/*
 * Maps resource group records between the IResourceGroup document object and the plugin's
 * ResourceGroup model. ToModel reads the header values and then calls the base UDFsToModel helper.
 * Update, FillNew and FillNewExtended write model values onto the object they are given, finish
 * with UDFsToUdo, and return that same object. Update and FillNew differ only in how they treat
 * the group code. FillNewExtended also sets the system header fields.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.ResourceGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceGroup
{
    public class ResourceGroupSerializer : ProcessForceUdoBeanSerializer<Models.Models.ResourceGroup.ResourceGroup, IResourceGroup>
    {
        public override Models.Models.ResourceGroup.ResourceGroup ToModel(IResourceGroup udo)
        {
            var model = new Models.Models.ResourceGroup.ResourceGroup
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_RscGrpCode = udo.U_RscGrpCode,
                U_RscGrpName = udo.U_RscGrpName
            };
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// The group code and the name change only when the model supplies them.
        /// </summary>
        public override IResourceGroup Update(IResourceGroup udo, Models.Models.ResourceGroup.ResourceGroup model)
        {
            if (model.U_RscGrpCode != null) { udo.U_RscGrpCode = model.U_RscGrpCode; }
            if (model.U_RscGrpName != null) { udo.U_RscGrpName = model.U_RscGrpName; }
            UDFsToUdo(udo, model);
           
            return udo;
        }

        public override IResourceGroup FillNew(IResourceGroup udo, Models.Models.ResourceGroup.ResourceGroup model)
        {
            // Unlike Update, this copies the group code even when the model's value is null, so a
            // new record takes whatever the model holds. The name keeps its null guard.
            udo.U_RscGrpCode = model.U_RscGrpCode;
            if (model.U_RscGrpName != null) { udo.U_RscGrpName = model.U_RscGrpName; }
            UDFsToUdo(udo, model);
            return udo;
        }

        protected override IResourceGroup FillNewExtended(IResourceGroup udo, Models.Models.ResourceGroup.ResourceGroup model)
        {
            // System header fields are written by name through the string indexer. FillNew leaves
            // them untouched, so only this path sets Code, Name, DocEntry, Object, LogInst and
            // UserSign from the model.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_RscGrpCode = model.U_RscGrpCode;
            if (model.U_RscGrpName != null) { udo.U_RscGrpName = model.U_RscGrpName; }
            UDFsToUdo(udo, model);
            return udo;
        }
    }
}
