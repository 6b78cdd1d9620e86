/*
 * Maps a licence plate group document object to its model and back. ToModel copies every listed
 * property and then runs UDFsToModel, while the write methods set U_LplGrpCode and U_LplGrpName on
 * the given object, run UDFsToUdo and return that same object.
 */
using CylaLia.ProcessForce.API.Documents.LicencePlateGroup;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.LicencePlateGroup
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models;
    public class LicencePlateGroupSerializer : ProcessForceUdoBeanSerializer<Models.Models.LicencePlateGroup.LicencePlateGroup, ILicencePlateGroup>
    {
        /// <summary>
        /// Returns a new model on each call.
        /// </summary>
        public override Models.Models.LicencePlateGroup.LicencePlateGroup ToModel(ILicencePlateGroup udo)
        {
            var model = new Models.Models.LicencePlateGroup.LicencePlateGroup();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_LplGrpCode = udo.U_LplGrpCode;
            model.U_LplGrpName = udo.U_LplGrpName;
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Code and Name are never written here, so a model can change only the two group fields
        /// and the UDFs.
        /// </summary>
        public override ILicencePlateGroup Update(ILicencePlateGroup udo, Models.Models.LicencePlateGroup.LicencePlateGroup model)
        {
            // U_LplGrpCode and U_LplGrpName are each left unchanged on null.
            if (model.U_LplGrpCode != null)
            {
                udo.U_LplGrpCode = (String)model.U_LplGrpCode;
            }
            if (model.U_LplGrpName != null)
            {
                udo.U_LplGrpName = model.U_LplGrpName;
            }
            UDFsToUdo(udo, model);
            return udo;
        }
        public override ILicencePlateGroup FillNew(ILicencePlateGroup udo, Models.Models.LicencePlateGroup.LicencePlateGroup model)
        {
            // Unlike Update, U_LplGrpCode is assigned without a null check, so a null in the model
            // is written to the new object. U_LplGrpName keeps the null-means-unchanged rule.
            udo.U_LplGrpCode = (String)model.U_LplGrpCode;
            if (model.U_LplGrpName != null)
            {
                udo.U_LplGrpName = model.U_LplGrpName;
            }
            UDFsToUdo(udo, model);
            return udo;
        }

        protected override ILicencePlateGroup FillNewExtended(ILicencePlateGroup udo, Models.Models.LicencePlateGroup.LicencePlateGroup model)
        {
            // Only this method writes Code and the other header fields, all through the string
            // indexer and all without a null check.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_LplGrpCode = (String)model.U_LplGrpCode;
            if (model.U_LplGrpName != null)
            {
                udo.U_LplGrpName = model.U_LplGrpName;
            }
            UDFsToUdo(udo, model);
            return udo;
        }
    }
}
