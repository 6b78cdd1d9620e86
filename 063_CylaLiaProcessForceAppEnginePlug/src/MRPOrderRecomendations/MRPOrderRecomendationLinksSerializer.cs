/*
 * Converts MRP order recommendation link rows in both directions between the ProcessForce UDO
 * child bean and the plugin's model. ToModel copies each listed field from the bean into a new
 * model, then lets the base class add the user-defined fields. Update, FillNew and FillNewExtended
 * write a model field back only when its value is not null, then copy user-defined fields with
 * UDFsToUdo. Of the three write methods, only FillNewExtended also sets the line number.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.OrderRecomendations;
using MODELS = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPOrderRecomendations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MRPOrderRecomendations
{
    /// <summary>
    /// The base class is closed over the model type first and the bean interface second;
    /// UDFsToModel and UDFsToUdo come from it.
    /// </summary>
    public class MRPOrderRecomendationLinksSerializer : ProcessForceUdoChildBeanSerializer<MODELS.MRPOrderRecomendationLinks, IMRPOrderRecomendationLinks>
    {
        public override MODELS.MRPOrderRecomendationLinks ToModel(IMRPOrderRecomendationLinks udoChild)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            // Every field is copied as is, nulls included, so the model mirrors the bean exactly.
            // The line number is read through the IUDOChildBean view of the same object rather
            // than through the typed interface.
            var model = new MODELS.MRPOrderRecomendationLinks()
            {
                U_SourceRecCode = udoChild.U_SourceRecCode,
                U_BaseDocEntry = udoChild.U_BaseDocEntry,
                U_IdentifierName = udoChild.U_IdentifierName,
                U_InverntoryQty = udoChild.U_InverntoryQty,
                U_BaseLineNum = udoChild.U_BaseLineNum,
                U_DocType = udoChild.U_DocType,
                U_ItemCode = udoChild.U_ItemCode,
                U_Revision = udoChild.U_Revision,
                U_Classification = udoChild.U_Classification,
                U_Project = udoChild.U_Project,
                U_OcrCode = udoChild.U_OcrCode,
                U_OcrCode2 = udoChild.U_OcrCode2,
                U_OcrCode3 = udoChild.U_OcrCode3,
                U_OcrCode4 = udoChild.U_OcrCode4,
                U_OcrCode5 = udoChild.U_OcrCode5,
                U_LineNum = ((IUDOChildBean)udoChild).U_LineNum,
            };
            // Runs after the named fields are set and adds the user-defined fields to this same
            // model instance, which is then returned.
            UDFsToModel(udoChild, model);
            return model;
        }
        public override IMRPOrderRecomendationLinks Update(IMRPOrderRecomendationLinks udoChild, MODELS.MRPOrderRecomendationLinks model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            // A null in the model means "leave unchanged", so callers can send partial data. For
            // example, a model with only U_ItemCode set changes just the item code and keeps every
            // other bean value.
            if (model.U_SourceRecCode != null)
                udoChild.U_SourceRecCode = model.U_SourceRecCode;
            // U_BaseDocEntry, U_InverntoryQty and U_BaseLineNum are nullable in the model and
            // unwrapped with .Value. The null check just above is what keeps .Value from throwing.
            if (model.U_BaseDocEntry != null)
                udoChild.U_BaseDocEntry = model.U_BaseDocEntry.Value;
            if (model.U_IdentifierName != null)
                udoChild.U_IdentifierName = model.U_IdentifierName;
            if (model.U_InverntoryQty != null)
                udoChild.U_InverntoryQty = model.U_InverntoryQty.Value;
            if (model.U_BaseLineNum != null)
                udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            if (model.U_DocType != null)
                udoChild.U_DocType = model.U_DocType;
            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null)
                udoChild.U_Revision = model.U_Revision;
            if (model.U_Classification != null)
                udoChild.U_Classification = model.U_Classification;
            if (model.U_Project != null)
                udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null)
                udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null)
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null)
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null)
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null)
                udoChild.U_OcrCode5 = model.U_OcrCode5;

            // User-defined fields are copied last, after the named fields. The same bean instance
            // that was passed in is returned, with its changes in place.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// The body matches Update field for field, including the null-skipping rule. It never
        /// touches the line number, so the bean keeps whatever line number it already has.
        /// </summary>
        public override IMRPOrderRecomendationLinks FillNew(IMRPOrderRecomendationLinks udoChild, MODELS.MRPOrderRecomendationLinks model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            if (model.U_SourceRecCode != null)
                udoChild.U_SourceRecCode = model.U_SourceRecCode;
            if (model.U_BaseDocEntry != null)
                udoChild.U_BaseDocEntry = model.U_BaseDocEntry.Value;
            if (model.U_IdentifierName != null)
                udoChild.U_IdentifierName = model.U_IdentifierName;
            if (model.U_InverntoryQty != null)
                udoChild.U_InverntoryQty = model.U_InverntoryQty.Value;
            if (model.U_BaseLineNum != null)
                udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            if (model.U_DocType != null)
                udoChild.U_DocType = model.U_DocType;
            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null)
                udoChild.U_Revision = model.U_Revision;
            if (model.U_Classification != null)
                udoChild.U_Classification = model.U_Classification;
            if (model.U_Project != null)
                udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null)
                udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null)
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null)
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null)
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null)
                udoChild.U_OcrCode5 = model.U_OcrCode5;

            // As in Update, user-defined fields follow the named fields, and the incoming bean is
            // returned rather than a new one.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        protected override IMRPOrderRecomendationLinks FillNewExtended(IMRPOrderRecomendationLinks udoChild, MODELS.MRPOrderRecomendationLinks model)
        {
            // Unlike every other field, the line number is written through the bean's string
            // indexer without a null check. A new row therefore always takes the model's U_LineNum
            // before the remaining fields are filled.
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            // From here the null-skipping assignments are the same as in FillNew, so a field left
            // null in the model keeps the bean's existing value.
            if (model.U_SourceRecCode != null)
                udoChild.U_SourceRecCode = model.U_SourceRecCode;
            if (model.U_BaseDocEntry != null)
                udoChild.U_BaseDocEntry = model.U_BaseDocEntry.Value;
            if (model.U_IdentifierName != null)
                udoChild.U_IdentifierName = model.U_IdentifierName;
            if (model.U_InverntoryQty != null)
                udoChild.U_InverntoryQty = model.U_InverntoryQty.Value;
            if (model.U_BaseLineNum != null)
                udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            if (model.U_DocType != null)
                udoChild.U_DocType = model.U_DocType;
            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null)
                udoChild.U_Revision = model.U_Revision;
            if (model.U_Classification != null)
                udoChild.U_Classification = model.U_Classification;
            if (model.U_Project != null)
                udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null)
                udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null)
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null)
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null)
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null)
                udoChild.U_OcrCode5 = model.U_OcrCode5;

            // User-defined fields are copied last here as well, and the same bean instance is
            // returned to the caller.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }

}
