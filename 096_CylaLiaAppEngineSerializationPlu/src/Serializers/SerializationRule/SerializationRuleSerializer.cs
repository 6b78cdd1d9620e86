/*
 * Maps serialization rules between the ISerializationRule bean and the SerializationRule model,
 * one field per property. ToModel copies the bean into a new model. Update and FillNew copy the
 * model onto a bean, and they differ only in how they treat empty nullable values. Update writes 0
 * or false for an empty value. FillNew skips it and leaves the bean's own value in place. All
 * three methods finish by handing the object pair to the base class's UDF helpers after the fixed
 * fields are copied.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationRule
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationRule;
    using CylaLia.Core2.Beans;
    using CylaLia.Serialization.Objects.SerializationRule;
    using SerializationRule = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationRule.SerializationRule;

    public class SerializationRuleSerializer : UdoBeanSerializer<SerializationRule, ISerializationRule>
    {
        /// <summary>
        /// Builds a fresh model on each call, so changing the returned model never touches the bean
        /// it was read from.
        /// </summary>
        public override SerializationRule ToModel(ISerializationRule udo)
        {
            var model = new SerializationRule();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Position = udo.U_Position;
            model.U_ItmsGrpCod = udo.U_ItmsGrpCod;
            model.U_ItemCode = udo.U_ItemCode;
            model.U_Revision = udo.U_Revision;
            model.U_TemplateCode = udo.U_TemplateCode;
            model.RecalculatePositions = udo.RecalculatePositions;
            this.UDFsToModel(udo, model);
            return model;
        }

        public override ISerializationRule Update(ISerializationRule udo, SerializationRule model)
        {
            udo.Code = model.Code;
            udo.Name = model.Name;

            // An empty position becomes 0 on update, so a null in the model always overwrites
            // whatever position the bean held.
            if (model.U_Position.HasValue)
            {
                udo.U_Position = model.U_Position.Value;
            }
            else
            {
                udo.U_Position = 0;
            }

            if (model.U_ItmsGrpCod.HasValue)
            {
                udo.U_ItmsGrpCod = model.U_ItmsGrpCod.Value;
            }
            else
            {
                udo.U_ItmsGrpCod = 0;
            }

            udo.U_ItemCode = model.U_ItemCode;
            udo.U_Revision = model.U_Revision;
            udo.U_TemplateCode = model.U_TemplateCode;

            // A missing flag is stored as false. For example, a model with RecalculatePositions
            // null turns a bean value of true into false.
            if (model.RecalculatePositions.HasValue)
            {
                udo.RecalculatePositions = model.RecalculatePositions.Value;
            }
            else
            {
                udo.RecalculatePositions = false;
            }

            this.UDFsToUdo(udo, model, true);

            return udo;
        }

        public override ISerializationRule FillNew(ISerializationRule udo, SerializationRule model)
        {
            udo.Code = model.Code;
            udo.Name = model.Name;

            // Unlike Update, an empty value is skipped here, so the new bean keeps whatever
            // default it already had.
            if (model.U_Position.HasValue)
            {
                udo.U_Position = model.U_Position.Value;
            }

            if (model.U_ItmsGrpCod.HasValue)
            {
                udo.U_ItmsGrpCod = model.U_ItmsGrpCod.Value;
            }

            udo.U_ItemCode = model.U_ItemCode;
            udo.U_Revision = model.U_Revision;
            udo.U_TemplateCode = model.U_TemplateCode;

            if (model.RecalculatePositions.HasValue)
            {
                udo.RecalculatePositions = model.RecalculatePositions.Value;
            }

            this.UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
