/*
 * Maps between the plug-in's IngredientSpecifications model and the API's
 * IIngredientSpecifications child row. ToModel reads every listed field off the row into a new
 * model. Update, FillNew and FillNewExtended go the other way and write only the model fields that
 * carry a value, so a null string or an empty nullable leaves the row's current value in place.
 * Status moves between two separate enum types by numeric cast in both directions. Each method
 * sets the fixed fields first and then hands the child and model to the base class's UDF helper.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
    using CylaLia.ProcessForce.API.Documents.Ingredients;

    public class IngredientSpecificationsSerializer : ProcessForceUdoChildBeanSerializer<IngredientSpecifications, IIngredientSpecifications>
    {
        public override IngredientSpecifications ToModel(IIngredientSpecifications udoChild)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            var model = new IngredientSpecifications
            {
                U_BPCode = udoChild.U_BPCode,
                U_SpecNum = udoChild.U_SpecNum,
                U_SpecDate = udoChild.U_SpecDate,
                U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IngredientSpecificationStatus?)(udoChild.U_Status),
                U_StatDate = udoChild.U_StatDate,
                U_Attachment = udoChild.U_Attachment,
                U_Remarks = udoChild.U_Remarks,
                U_LineNum = udoChild.U_LineNum,
            };

            // Runs after the fixed fields are set, so UDFsToModel sees a filled model before it is
            // returned.
            this.UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Works as a partial update. A model with U_SpecNum null and U_Remarks set to "x" keeps
        /// the row's spec number and replaces only the remarks. U_LineNum is never written here, so
        /// the row keeps its line number.
        /// </summary>
        public override IIngredientSpecifications Update(IIngredientSpecifications udoChild, IngredientSpecifications model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_BPCode != null)
            {
                udoChild.U_BPCode = model.U_BPCode;
            }
            if (model.U_SpecNum != null)
            {
                udoChild.U_SpecNum = model.U_SpecNum;
            }
            if (model.U_SpecDate.HasValue)
            {
                udoChild.U_SpecDate = model.U_SpecDate.Value;
            }
            if (model.U_Status.HasValue)
            {
                // The reverse of the cast in ToModel, again by underlying number, so the same
                // value-matching rule applies.
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientSpecificationStatus)(model.U_Status.Value);
            }
            if (model.U_StatDate.HasValue)
            {
                udoChild.U_StatDate = model.U_StatDate.Value;
            }
            if (model.U_Attachment != null)
            {
                udoChild.U_Attachment = model.U_Attachment;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Uses the same guarded, field-by-field copy as Update and also leaves U_LineNum alone. A
        /// null model field leaves whatever the new row already holds.
        /// </summary>
        public override IIngredientSpecifications FillNew(IIngredientSpecifications udoChild, IngredientSpecifications model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_BPCode != null)
            {
                udoChild.U_BPCode = model.U_BPCode;
            }
            if (model.U_SpecNum != null)
            {
                udoChild.U_SpecNum = model.U_SpecNum;
            }
            if (model.U_SpecDate.HasValue)
            {
                udoChild.U_SpecDate = model.U_SpecDate.Value;
            }
            if (model.U_Status.HasValue)
            {
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientSpecificationStatus)(model.U_Status.Value);
            }
            if (model.U_StatDate.HasValue)
            {
                udoChild.U_StatDate = model.U_StatDate.Value;
            }
            if (model.U_Attachment != null)
            {
                udoChild.U_Attachment = model.U_Attachment;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IIngredientSpecifications FillNewExtended(IIngredientSpecifications udoChild, IngredientSpecifications model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // Unlike FillNew, this writes the line number first, through the string indexer and
            // with no null or value check, so the model's U_LineNum reaches the row as it is.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_BPCode != null)
            {
                udoChild.U_BPCode = model.U_BPCode;
            }
            if (model.U_SpecNum != null)
            {
                udoChild.U_SpecNum = model.U_SpecNum;
            }
            if (model.U_SpecDate.HasValue)
            {
                udoChild.U_SpecDate = model.U_SpecDate.Value;
            }
            if (model.U_Status.HasValue)
            {
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientSpecificationStatus)(model.U_Status.Value);
            }
            if (model.U_StatDate.HasValue)
            {
                udoChild.U_StatDate = model.U_StatDate.Value;
            }
            if (model.U_Attachment != null)
            {
                udoChild.U_Attachment = model.U_Attachment;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
