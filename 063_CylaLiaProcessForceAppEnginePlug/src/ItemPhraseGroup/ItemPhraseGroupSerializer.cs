using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhraseGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using CylaLia.ProcessForce.API.Documents.ItemPhraseGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemPhraseGroup
{
    using ItemPhraseGroup = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhraseGroup.ItemPhraseGroup;

    /// <summary>
    /// Maps item phrase group records between the stored object and the plain model; the base class
    /// decides when each method runs.
    /// </summary>
    public class ItemPhraseGroupSerializer : ProcessForceUdoBeanSerializer<ItemPhraseGroup, IItemPhraseGroup>
    {
        public override ItemPhraseGroup ToModel(IItemPhraseGroup udo)
        {
            var result = new ItemPhraseGroup()
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_GrpCode = udo.U_GrpCode,
                U_GrpName = udo.U_GrpName,
                U_GrpDescription = udo.U_GrpDescription,
            };
            UDFsToModel(udo, result);
            return result;
        }
        
        public override IItemPhraseGroup Update(IItemPhraseGroup udo, ItemPhraseGroup model)
        {
            // A null code, name or description leaves the stored value unchanged, so a partial
            // model keeps existing text.
            if (model.U_GrpCode != null) udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null) udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null) udo.U_GrpDescription = model.U_GrpDescription;

            // patch limits the copy to user-defined fields the record already has;
            // other entries in the model are not added.
            UDFsToUdo(udo, model, patch: true);
            return udo;
        }

        /// <summary>
        /// Same field rules as Update, for a record that has not been saved yet, except that
        /// U_GrpCode is always written.
        /// </summary>
        public override IItemPhraseGroup FillNew(IItemPhraseGroup udo, ItemPhraseGroup model)
        {
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null) udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null) udo.U_GrpDescription = model.U_GrpDescription;

            UDFsToUdo(udo, model, patch: true);
            return udo;
        }

        /// <summary>
        /// Unlike FillNew, this also writes the key and system fields through the indexer by name,
        /// so the caller sets Code, DocEntry, LogInst and UserSign instead of leaving them to the
        /// record.
        /// </summary>
        protected override IItemPhraseGroup FillNewExtended(IItemPhraseGroup udo, ItemPhraseGroup model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null) udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null) udo.U_GrpDescription = model.U_GrpDescription;

            UDFsToUdo(udo, model, patch: true);
            return udo;
        }
    }
}
