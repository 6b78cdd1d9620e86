/*
 * Converts ingredient certificate lines between the plugin model ItemIngredientDataCertificates
 * and the IItemIngredientDataCertificates child bean, in both directions. ToModel reads every
 * typed field, including the line number, and then hands the new model to the inherited
 * UDFsToModel. Update, FillNew and FillNewExtended write the model back onto a given bean using
 * the same per-field rules, and each finishes with UDFsToUdo. Only FillNewExtended writes the line
 * number, and it does so through the bean's string indexer rather than a typed property.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    public class ItemIngredientDataCertificatesSerializer : ProcessForceUdoChildBeanSerializer<ItemIngredientDataCertificates, IItemIngredientDataCertificates>
    {
        /// <summary>
        /// Builds a fresh model from the bean. The status goes from the API enum to the plugin's
        /// nullable enum by numeric cast, so a bean status whose underlying value is 2 becomes the
        /// plugin member whose value is 2.
        /// </summary>
        public override ItemIngredientDataCertificates ToModel(IItemIngredientDataCertificates udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var m = new ItemIngredientDataCertificates();
            m.U_BPCode = udoChild.U_BPCode;
            m.U_CertNum = udoChild.U_CertNum;
            m.U_CertDate = udoChild.U_CertDate;
            m.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IngredientClasificationStatus?)(udoChild.U_Status);
            m.U_StatDate = udoChild.U_StatDate;
            m.U_Attachment = udoChild.U_Attachment;
            m.U_Remarks = udoChild.U_Remarks;
            m.U_ClassCode = udoChild.U_ClassCode;
            m.U_LineNum = udoChild.U_LineNum;
            // The typed fields are copied first, and then UDFsToModel from the base class works on
            // the same instance before it is returned.
            UDFsToModel(udoChild, m);
            return m;
        }

        /// <summary>
        /// Overwrites the bean's fields from the model. U_BPCode is written even when it is null,
        /// but every other field is written only when the model holds a value, so a null keeps what
        /// the bean already has. For example, a model with U_CertNum null and U_Remarks "ok"
        /// changes only the remarks. U_LineNum is left untouched.
        /// </summary>
        public override IItemIngredientDataCertificates Update(IItemIngredientDataCertificates udoChild, ItemIngredientDataCertificates model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild.U_BPCode = model.U_BPCode;
            if (model.U_CertNum != null)
                udoChild.U_CertNum = model.U_CertNum;
            if (model.U_CertDate != null)
                udoChild.U_CertDate = (System.DateTime)model.U_CertDate;
            if (model.U_Status != null)
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(model.U_Status.Value);
            if (model.U_StatDate != null)
                udoChild.U_StatDate = (System.DateTime)model.U_StatDate;
            if (model.U_Attachment != null)
                udoChild.U_Attachment = model.U_Attachment;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_ClassCode != null)
                udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Applies the same rules as Update to a bean being filled as new. Model fields left null,
        /// other than U_BPCode, keep whatever the bean already holds.
        /// </summary>
        public override IItemIngredientDataCertificates FillNew(IItemIngredientDataCertificates udoChild, ItemIngredientDataCertificates model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild.U_BPCode = model.U_BPCode;
            if (model.U_CertNum != null)
                udoChild.U_CertNum = model.U_CertNum;
            if (model.U_CertDate != null)
                udoChild.U_CertDate = (System.DateTime)model.U_CertDate;
            if (model.U_Status != null)
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(model.U_Status.Value);
            if (model.U_StatDate != null)
                udoChild.U_StatDate = (System.DateTime)model.U_StatDate;
            if (model.U_Attachment != null)
                udoChild.U_Attachment = model.U_Attachment;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_ClassCode != null)
                udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }


        /// <summary>
        /// Works like FillNew but also copies U_LineNum, which the other write methods skip. The
        /// line number is set through the string indexer before any typed field is written.
        /// </summary>
        protected override IItemIngredientDataCertificates FillNewExtended(IItemIngredientDataCertificates udoChild, ItemIngredientDataCertificates model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_BPCode = model.U_BPCode;
            if (model.U_CertNum != null)
                udoChild.U_CertNum = model.U_CertNum;
            if (model.U_CertDate != null)
                udoChild.U_CertDate = (System.DateTime)model.U_CertDate;
            if (model.U_Status != null)
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(model.U_Status.Value);
            if (model.U_StatDate != null)
                udoChild.U_StatDate = (System.DateTime)model.U_StatDate;
            if (model.U_Attachment != null)
                udoChild.U_Attachment = model.U_Attachment;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_ClassCode != null)
                udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
