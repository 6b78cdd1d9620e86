/*
 * Maps an item group group between its model and its document record in both directions. ToModel
 * builds a new model from the record's header fields and group code, name and description, then
 * hands both objects to UDFsToModel. Update, FillNew and FillNewExtended write model values onto
 * the record they are given and return that same record. They differ in which header fields they
 * set and whether a null group code is written.
 */
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemGroupGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using CylaLia.ProcessForce.API.Documents.ItemGroupGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemGroupGroup
{
    using ItemGroupGroup = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemGroupGroup.ItemGroupGroup;

    public class ItemGroupGroupSerializer : ProcessForceUdoBeanSerializer<ItemGroupGroup, IItemGroupGroup>
    {
        public override ItemGroupGroup ToModel(IItemGroupGroup udo)
        {
            var result = new ItemGroupGroup()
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
        
        /// <summary>
        /// The record passed in is changed in place and returned, so the caller's instance carries
        /// the new values.
        /// </summary>
        public override IItemGroupGroup Update(IItemGroupGroup udo, ItemGroupGroup model)
        {
            // A null code, name or description keeps the stored value.
            if (model.U_GrpCode != null) udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null) udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null) udo.U_GrpDescription = model.U_GrpDescription;

            // patch copies only user-defined fields the record already has; extra
            // model entries are ignored.
            UDFsToUdo(udo, model, patch: true);
            return udo;
        }

        /// <summary>
        /// Same field rules as Update, for a record that has not been saved yet, except that
        /// U_GrpCode is always written.
        /// </summary>
        public override IItemGroupGroup FillNew(IItemGroupGroup udo, ItemGroupGroup model)
        {
            // The code is not null-checked here, so a null code in the model is written onto the
            // new record.
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null) udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null) udo.U_GrpDescription = model.U_GrpDescription;

            UDFsToUdo(udo, model, patch: true);
            return udo;
        }

        protected override IItemGroupGroup FillNewExtended(IItemGroupGroup udo, ItemGroupGroup model)
        {
            // Only this method sets the header fields, by string key through the record's indexer.
            // Model values are copied as they are, nulls included, unlike the name and description
            // below.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null) udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null) udo.U_GrpDescription = model.U_GrpDescription;

            // Runs last, after the fixed fields, using the same patch mode as Update and FillNew.
            UDFsToUdo(udo, model, patch: true);
            return udo;
        }
    }
}
