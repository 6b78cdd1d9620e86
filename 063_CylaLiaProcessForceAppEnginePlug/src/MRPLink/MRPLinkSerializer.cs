/*
 * Converts MRP link records between the plugin's model class and the IMRPLink object, in both
 * directions. ToModel copies each of the thirteen named fields from the object into a fresh model,
 * then hands both to UDFsToModel. Update, FillNew and FillNewExtended run the same guarded copy
 * the other way, writing a field only when the model holds a value, and finish with UDFsToUdo(udo,
 * model, true). These three change the object they are given and return that same instance.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.MRP.MRPLink;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPLink;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MRPLink
{
    public class MRPLinkSerializer : ProcessForceUdoBeanSerializer<Models.Models.MRPLink.MRPLink, IMRPLink>
    {
        /// <summary>
        /// Copies every field without checks, so a null string on the object arrives as null in the
        /// model. Passing the result to Update writes back every field that was non-null on the
        /// object.
        /// </summary>
        public override Models.Models.MRPLink.MRPLink ToModel(IMRPLink udo)
        {
            var model = new Models.Models.MRPLink.MRPLink();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_RecomendationCode = udo.U_RecomendationCode;
            model.U_DocumentType = udo.U_DocumentType;
            model.U_BaseDocEntry = udo.U_BaseDocEntry;
            model.U_BaseDocNum = udo.U_BaseDocNum;
            model.U_BaseDocLine = udo.U_BaseDocLine;
            model.U_Quantity = udo.U_Quantity;
            model.U_ItemType = udo.U_ItemType;
            model.U_ItemCode = udo.U_ItemCode;
            model.U_Revision = udo.U_Revision;
            UDFsToModel(udo, model);
            return model;
        }
        /// <summary>
        /// A null or valueless model field leaves the object's current value untouched, so a
        /// partial model patches only what it carries. Null cannot clear a field, but an empty
        /// string is not null and does overwrite. For example, a model with only U_Quantity = 5
        /// changes just U_Quantity to 5.0 and keeps Code, Name and the rest as they were.
        /// </summary>
        public override IMRPLink Update(IMRPLink udo, Models.Models.MRPLink.MRPLink model)
        {
            if (model.Code.HasValue)
                udo.Code = model.Code.Value;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_RecomendationCode != null)
                udo.U_RecomendationCode = model.U_RecomendationCode;
            if (model.U_DocumentType != null)
                udo.U_DocumentType = model.U_DocumentType;
            if (model.U_BaseDocEntry.HasValue)
                udo.U_BaseDocEntry = model.U_BaseDocEntry.Value;
            if (model.U_BaseDocNum.HasValue)
                udo.U_BaseDocNum = model.U_BaseDocNum.Value;
            if (model.U_BaseDocLine.HasValue)
                udo.U_BaseDocLine = model.U_BaseDocLine.Value;
            // Quantity is the one field converted on the way in: the model value is cast to double
            // before it is stored.
            if (model.U_Quantity.HasValue)
                udo.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_ItemType != null)
                udo.U_ItemType = model.U_ItemType;
            if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null)
                udo.U_Revision = model.U_Revision;
            // Runs after the named fields, with true as the third argument, as in all three
            // writing methods here.
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Same guarded copy as Update, so any field the model leaves unset keeps whatever value
        /// the object already had.
        /// </summary>
        public override IMRPLink FillNew(IMRPLink udo, Models.Models.MRPLink.MRPLink model)
        {
            if (model.Code.HasValue)
                udo.Code = model.Code.Value;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_RecomendationCode != null)
                udo.U_RecomendationCode = model.U_RecomendationCode;
            if (model.U_DocumentType != null)
                udo.U_DocumentType = model.U_DocumentType;
            if (model.U_BaseDocEntry.HasValue)
                udo.U_BaseDocEntry = model.U_BaseDocEntry.Value;
            if (model.U_BaseDocNum.HasValue)
                udo.U_BaseDocNum = model.U_BaseDocNum.Value;
            if (model.U_BaseDocLine.HasValue)
                udo.U_BaseDocLine = model.U_BaseDocLine.Value;
            if (model.U_Quantity.HasValue)
                udo.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_ItemType != null)
                udo.U_ItemType = model.U_ItemType;
            if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null)
                udo.U_Revision = model.U_Revision;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Matches FillNew line for line, including the Code guard, so a change to the field
        /// mapping must be repeated in Update, FillNew and here to keep the three in step.
        /// </summary>
        protected override IMRPLink FillNewExtended(IMRPLink udo, Models.Models.MRPLink.MRPLink model)
        {
            if (model.Code.HasValue)
                udo.Code = model.Code.Value;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_RecomendationCode != null)
                udo.U_RecomendationCode = model.U_RecomendationCode;
            if (model.U_DocumentType != null)
                udo.U_DocumentType = model.U_DocumentType;
            if (model.U_BaseDocEntry.HasValue)
                udo.U_BaseDocEntry = model.U_BaseDocEntry.Value;
            if (model.U_BaseDocNum.HasValue)
                udo.U_BaseDocNum = model.U_BaseDocNum.Value;
            if (model.U_BaseDocLine.HasValue)
                udo.U_BaseDocLine = model.U_BaseDocLine.Value;
            if (model.U_Quantity.HasValue)
                udo.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_ItemType != null)
                udo.U_ItemType = model.U_ItemType;
            if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null)
                udo.U_Revision = model.U_Revision;
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
