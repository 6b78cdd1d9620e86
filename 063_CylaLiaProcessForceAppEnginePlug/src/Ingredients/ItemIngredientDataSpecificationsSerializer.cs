/*
 * Maps one specification line between the ItemIngredientDataSpecifications model and its
 * IItemIngredientDataSpecifications child record. ToModel copies every field, U_LineNum included,
 * and then the user-defined fields. Update and FillNew share one body: U_BPCode is always
 * overwritten, the strings are written only when non-null, and the dates only when HasValue, so a
 * missing value leaves the child's value in place. U_LineNum is written only by FillNewExtended,
 * through the string indexer, so Update and FillNew never change a line's number. Each writer
 * finishes with UDFsToUdo and returns the child it received.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    public class ItemIngredientDataSpecificationsSerializer : ProcessForceUdoChildBeanSerializer<ItemIngredientDataSpecifications, IItemIngredientDataSpecifications>
    {
        public override ItemIngredientDataSpecifications ToModel(IItemIngredientDataSpecifications udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new ItemIngredientDataSpecifications();
            model.U_BPCode = udoChild.U_BPCode;
            model.U_SpecNum = udoChild.U_SpecNum;
            model.U_SpecDate = udoChild.U_SpecDate;
            model.U_Status = udoChild.U_Status;
            model.U_StatDate = udoChild.U_StatDate;
            model.U_Attachment = udoChild.U_Attachment;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// U_BPCode is the one field copied without a check: a null model value replaces the
        /// child's U_BPCode with null, unlike every other string here.
        /// </summary>
        public override IItemIngredientDataSpecifications Update(IItemIngredientDataSpecifications udoChild, ItemIngredientDataSpecifications model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            udoChild.U_BPCode = model.U_BPCode;
            if (model.U_SpecNum != null)
                udoChild.U_SpecNum = model.U_SpecNum;
            // Each date goes through HasValue and .Value, so the nullable model date is unwrapped
            // to a plain DateTime before it reaches the child, and a null date writes nothing.
            if (model.U_SpecDate.HasValue)
                udoChild.U_SpecDate = model.U_SpecDate.Value;
            if (model.U_Status != null)
                udoChild.U_Status = model.U_Status;
            if (model.U_StatDate.HasValue)
                udoChild.U_StatDate = model.U_StatDate.Value;
            if (model.U_Attachment != null)
                udoChild.U_Attachment = model.U_Attachment;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;


            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// FillNew is identical to Update, so a new child takes U_BPCode even when it is null, but
        /// takes only those other values that are present.
        /// </summary>
        public override IItemIngredientDataSpecifications FillNew(IItemIngredientDataSpecifications udoChild, ItemIngredientDataSpecifications model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            udoChild.U_BPCode = model.U_BPCode;
            if (model.U_SpecNum != null)
                udoChild.U_SpecNum = model.U_SpecNum;
            if (model.U_SpecDate.HasValue)
                udoChild.U_SpecDate = model.U_SpecDate.Value;
            if (model.U_Status != null)
                udoChild.U_Status = model.U_Status;
            if (model.U_StatDate.HasValue)
                udoChild.U_StatDate = model.U_StatDate.Value;
            if (model.U_Attachment != null)
                udoChild.U_Attachment = model.U_Attachment;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IItemIngredientDataSpecifications FillNewExtended(IItemIngredientDataSpecifications udoChild, ItemIngredientDataSpecifications model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // For example, a model created with no line number set has U_LineNum 0, and that 0 is
            // written here, because the int property cannot be null.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_BPCode = model.U_BPCode;
            if (model.U_SpecNum != null)
                udoChild.U_SpecNum = model.U_SpecNum;
            if (model.U_SpecDate.HasValue)
                udoChild.U_SpecDate = model.U_SpecDate.Value;
            if (model.U_Status != null)
                udoChild.U_Status = model.U_Status;
            if (model.U_StatDate.HasValue)
                udoChild.U_StatDate = model.U_StatDate.Value;
            if (model.U_Attachment != null)
                udoChild.U_Attachment = model.U_Attachment;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
