/*
 * Maps between the HelpConfig model and the IHelpConfig record in both directions. ToModel reads
 * every field, including the key and system fields, and then the user-defined fields. Update and
 * FillNew write only the U_ fields and skip any that are null in the model, so null means keep the
 * record's current value, and a field cannot be cleared through them. FillNewExtended also writes
 * Code, Name, DocEntry, Object, LogInst and UserSign by string key, with no null check. Each
 * writer ends with UDFsToUdo and returns the same udo it was given.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.HelpConfig;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.HelpConfig;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.HelpConfig
{
    public class HelpConfigSerializer : ProcessForceUdoBeanSerializer<Models.Models.HelpConfig.HelpConfig, IHelpConfig>
    {
        /// <summary>
        /// Creates a new model on each call, so the caller gets a separate object whose fixed
        /// fields hold the udo's values at the time of the call.
        /// </summary>
        public override Models.Models.HelpConfig.HelpConfig ToModel(IHelpConfig udo)
        {
            var model = new Models.Models.HelpConfig.HelpConfig();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_FormType = udo.U_FormType;
            model.U_ItemUniqueId = udo.U_ItemUniqueId;
            model.U_HelpFilePath = udo.U_HelpFilePath;
            UDFsToModel(udo, model);

            return model;
        }

        public override IHelpConfig Update(IHelpConfig udo, Models.Models.HelpConfig.HelpConfig model)
        {

            // For example, if model.U_FormType is null and udo.U_FormType already holds a form
            // type, that value stays in place; only a non-null model value replaces it.
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_FormType != null)
                udo.U_FormType = model.U_FormType;
            if (model.U_ItemUniqueId != null)
                udo.U_ItemUniqueId = model.U_ItemUniqueId;
            if (model.U_HelpFilePath != null)
                udo.U_HelpFilePath = model.U_HelpFilePath;


            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// FillNew has the same body as Update, so a new record gets only the non-null U_ fields,
        /// and its key and system fields stay as the new record has them.
        /// </summary>
        public override IHelpConfig FillNew(IHelpConfig udo, Models.Models.HelpConfig.HelpConfig model)
        {

            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_FormType != null)
                udo.U_FormType = model.U_FormType;
            if (model.U_ItemUniqueId != null)
                udo.U_ItemUniqueId = model.U_ItemUniqueId;
            if (model.U_HelpFilePath != null)
                udo.U_HelpFilePath = model.U_HelpFilePath;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        protected override IHelpConfig FillNewExtended(IHelpConfig udo, Models.Models.HelpConfig.HelpConfig model)
        {

            // These fields are written through the string indexer with no null check, so a null
            // Code or DocEntry in the model is passed to the udo as it is.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_FormType != null)
                udo.U_FormType = model.U_FormType;
            if (model.U_ItemUniqueId != null)
                udo.U_ItemUniqueId = model.U_ItemUniqueId;
            if (model.U_HelpFilePath != null)
                udo.U_HelpFilePath = model.U_HelpFilePath;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
