/*
 * Converts item text group records between the document interface and the transfer model. ToModel
 * copies the header values, group code, name and description into a new model, then adds
 * user-defined fields. The three write methods copy those fields back, skipping nulls except the
 * group code on creation. Each finishes with UDFsToUdo, flag set to true.
 */
using CylaLia.ProcessForce.API.Documents.ItemTextGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemTextGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemTextGroup
{
    using ItemTextGroup = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemTextGroup.ItemTextGroup;

    /// <summary>
    /// Maps item text group records to and from the transfer model; the group code is the one field
    /// always written on creation.
    /// </summary>
    public class ItemTextGroupSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemTextGroup.ItemTextGroup, CylaLia.ProcessForce.API.Documents.ItemTextGroup.IItemTextGroup>
    {
        /// <summary>
        /// Nulls on the record carry into the model unchanged. User-defined fields are filled after
        /// the fixed ones.
        /// </summary>
        public override ItemTextGroup ToModel(IItemTextGroup udo)
        {
            var model = new ItemTextGroup();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_GrpCode = udo.U_GrpCode;
            model.U_GrpName = udo.U_GrpName;
            model.U_GrpDescription = udo.U_GrpDescription;
            UDFsToModel(udo, model);

            return model;
        }

        public override IItemTextGroup Update(IItemTextGroup udo, ItemTextGroup model)
        {
            // Code, name and description are copied only when set, so a null in the model keeps
            // the stored value.
            if (model.U_GrpCode != null) udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null) udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null) udo.U_GrpDescription = model.U_GrpDescription;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Leaves header values such as Code and Name untouched; of the write methods shown, only
        /// FillNewExtended writes those. A null group name in the model, for example, keeps
        /// whatever the new record already holds.
        /// </summary>
        public override IItemTextGroup FillNew(IItemTextGroup udo, ItemTextGroup model)
        {
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null) udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null) udo.U_GrpDescription = model.U_GrpDescription;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Header values go through the string indexer unguarded, so a model with a null Code
        /// writes null. The group fields then follow the same rules as FillNew.
        /// </summary>
        protected override IItemTextGroup FillNewExtended(IItemTextGroup udo, ItemTextGroup model)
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

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
