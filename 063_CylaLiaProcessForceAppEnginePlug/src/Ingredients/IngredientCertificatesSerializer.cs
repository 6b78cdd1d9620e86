/*
 * Maps certificate child rows between the API's IIngredientCertificates and the
 * IngredientCertificates model. The base class is the child-row serializer, so no header system
 * fields appear here. ToModel copies every field, including U_LineNum. Update, FillNew and
 * FillNewExtended apply the same rule to each other field: reference fields are written when
 * non-null, and nullable value fields (dates, status) when HasValue is true. U_LineNum is written
 * only by FillNewExtended, by field name. The status enum is translated between the API and model
 * enum types by numeric value in both directions.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    public class IngredientCertificatesSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.Ingredients.IngredientCertificates, IIngredientCertificates>
    {
        public override Models.Models.Ingredients.IngredientCertificates ToModel(IIngredientCertificates udoChild)
        {
             var parent = (udoChild as IAdvancedUDOChildBean).Parent;

             var model = new Models.Models.Ingredients.IngredientCertificates();
             model.U_BPCode = udoChild.U_BPCode;
model.U_CertNum = udoChild.U_CertNum;
model.U_CertDate = udoChild.U_CertDate;
// An enum-to-enum cast keeps the underlying number, not the member name, so both
// IngredientClasificationStatus types must give the same number to each status.
model.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IngredientClasificationStatus?)(udoChild.U_Status);
model.U_StatDate = udoChild.U_StatDate;
model.U_Attachment = udoChild.U_Attachment;
model.U_Remarks = udoChild.U_Remarks;
model.U_ClassCode = udoChild.U_ClassCode;
// The line number is read back but is never written by Update or FillNew.
model.U_LineNum = udoChild.U_LineNum;
UDFsToModel(udoChild, model);
            return model;
        }    
         
        /// <summary>
        /// An absent value (null or no HasValue) leaves the row's stored value untouched, so an
        /// empty model changes only the user-defined fields.
        /// </summary>
        public override IIngredientCertificates Update(IIngredientCertificates udoChild, Models.Models.Ingredients.IngredientCertificates model)
        {
             var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_BPCode != null)
                udoChild.U_BPCode = model.U_BPCode;
if (model.U_CertNum != null)
                udoChild.U_CertNum = model.U_CertNum;
if (model.U_CertDate.HasValue)
                udoChild.U_CertDate = model.U_CertDate.Value;
// The reverse of the conversion in ToModel: the model status is cast to the API enum by its
// numeric value.
if (model.U_Status.HasValue)
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(model.U_Status.Value);
if (model.U_StatDate.HasValue)
                udoChild.U_StatDate = model.U_StatDate.Value;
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
        /// The field rules are identical to Update; unlike the header serializers, no field is
        /// written unconditionally here.
        /// </summary>
        public override IIngredientCertificates FillNew(IIngredientCertificates udoChild, Models.Models.Ingredients.IngredientCertificates model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_BPCode != null)
                udoChild.U_BPCode = model.U_BPCode;
            if (model.U_CertNum != null)
                udoChild.U_CertNum = model.U_CertNum;
            if (model.U_CertDate.HasValue)
                udoChild.U_CertDate = model.U_CertDate.Value;
            if (model.U_Status.HasValue)
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(model.U_Status.Value);
            if (model.U_StatDate.HasValue)
                udoChild.U_StatDate = model.U_StatDate.Value;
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
        /// Differs from FillNew only by also setting U_LineNum, first and without a null check.
        /// </summary>
        protected override IIngredientCertificates FillNewExtended(IIngredientCertificates udoChild, Models.Models.Ingredients.IngredientCertificates model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
    // Set through the indexer by field name because this is the only write path that assigns the
    // line number.
    udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_BPCode != null)
                udoChild.U_BPCode = model.U_BPCode;
            if (model.U_CertNum != null)
                udoChild.U_CertNum = model.U_CertNum;
            if (model.U_CertDate.HasValue)
                udoChild.U_CertDate = model.U_CertDate.Value;
            if (model.U_Status.HasValue)
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(model.U_Status.Value);
            if (model.U_StatDate.HasValue)
                udoChild.U_StatDate = model.U_StatDate.Value;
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
