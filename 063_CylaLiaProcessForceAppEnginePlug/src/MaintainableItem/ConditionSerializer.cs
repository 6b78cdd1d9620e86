/*
 * Converts the condition child rows of a document to and from the Condition model. ToModel copies
 * all seven named fields plus the line number and user-defined fields. The write methods copy only
 * the four code fields (point type, aspect, condition and class), each only when it is not null.
 * FillNewExtended alone also writes the three descriptions and the line number, by field name and
 * without null tests.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem;
    public class ConditionSerializer : ProcessForceUdoChildBeanSerializer<Condition, ICondition>
    {
        /// <summary>
        /// Copies every field as read, descriptions included, then appends the user-defined fields
        /// through UDFsToModel.
        /// </summary>
        public override Condition ToModel(ICondition udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new Condition();
            model.U_PointType = udoChild.U_PointType;
            model.U_PointTypeDescription = udoChild.U_PointTypeDescription;
            model.U_Aspect = udoChild.U_Aspect;
            model.U_AspectDescription = udoChild.U_AspectDescription;
            model.U_Condition = udoChild.U_Condition;
            model.U_ConditionDescription = udoChild.U_ConditionDescription;
            model.U_ConditionClass = udoChild.U_ConditionClass;
            // As in the other serializers, this depends on the row also implementing
            // IUDOChildBean; the as-cast would otherwise give null and the access would throw.
            model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;

            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Only the four code fields can change here. For example, a model carrying only
        /// U_Condition leaves point type, aspect and class on the row untouched, and the
        /// descriptions are never written.
        /// </summary>
        public override ICondition Update(ICondition udoChild, Condition model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_PointType != null)
                udoChild.U_PointType = model.U_PointType;
            if (model.U_Aspect != null)
                udoChild.U_Aspect = model.U_Aspect;
            if (model.U_Condition != null)
                udoChild.U_Condition = model.U_Condition;
            if (model.U_ConditionClass != null)
                udoChild.U_ConditionClass = model.U_ConditionClass;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Same null-checked copies as Update, applied to a newly created row.
        /// </summary>
        public override ICondition FillNew(ICondition udoChild, Condition model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_PointType != null)
                udoChild.U_PointType = model.U_PointType;

            if (model.U_Aspect != null)
                udoChild.U_Aspect = model.U_Aspect;
            if (model.U_Condition != null)
                udoChild.U_Condition = model.U_Condition;
            if (model.U_ConditionClass != null)
                udoChild.U_ConditionClass = model.U_ConditionClass;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Writes the three descriptions and the line number through the indexer even when they are
        /// null, then applies the same null-checked code fields as FillNew.
        /// </summary>
        protected override ICondition FillNewExtended(ICondition udoChild, Condition model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            (udoChild as IUDOChildBean)["U_PointTypeDescription"] = model.U_PointTypeDescription;
            (udoChild as IUDOChildBean)["U_AspectDescription"] = model.U_AspectDescription;
            (udoChild as IUDOChildBean)["U_ConditionDescription"] = model.U_ConditionDescription;
            (udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;

            if (model.U_PointType != null)
                udoChild.U_PointType = model.U_PointType;
            if (model.U_Aspect != null)
                udoChild.U_Aspect = model.U_Aspect;
            if (model.U_Condition != null)
                udoChild.U_Condition = model.U_Condition;
            if (model.U_ConditionClass != null)
                udoChild.U_ConditionClass = model.U_ConditionClass;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
