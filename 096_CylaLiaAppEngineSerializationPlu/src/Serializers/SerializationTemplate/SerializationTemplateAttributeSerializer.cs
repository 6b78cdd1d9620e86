/*
 * Converts one child row of a serialization template (ISerializationTemplateAttribute) into a
 * plain SerializationTemplateAttribute model, and writes such a model back onto a child row.
 * ToModel reads every fixed field, including Code, Object, U_DataType, DS_AttributeName and
 * U_LineNum, and then the user-defined fields. Update and FillNew write the same set of editable
 * fields, leaving those five untouched, and then call UDFsToUdo. The two write paths differ only
 * for nullable numbers: Update turns a null into 0, while FillNew leaves the row's existing value
 * alone.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Serialization.Objects.SerializationTemplate;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationTemplate
{
    /// <summary>
    /// The generic arguments pair the model type with the child-row interface; the base type
    /// supplies the UDFsToModel and UDFsToUdo helpers called below.
    /// </summary>
    public class SerializationTemplateAttributeSerializer : UdoChildBeanSerializer<CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate.SerializationTemplateAttribute, ISerializationTemplateAttribute>
    {
        /// <summary>
        /// Builds a new model on each call and only reads the row, copying each property one to
        /// one.
        /// </summary>
        public override CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate.SerializationTemplateAttribute ToModel(ISerializationTemplateAttribute udoChild)
        {
            // The direct cast throws InvalidCastException if the row does not implement
            // IAdvancedUDOChildBean, while the "as" only yields null if its parent is not an
            // ISerializationTemplate.
            var parent = ((Core2.Beans.IAdvancedUDOChildBean)udoChild).Parent as ISerializationTemplate;
            var model = new CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate.SerializationTemplateAttribute();
            model.Code = udoChild.Code;
            model.Object = udoChild.Object;
            // The model's numeric fields are nullable, as the HasValue checks in Update show, so
            // the row's int goes in directly; a stored 0 arrives as 0, never as null.
            model.U_Position = udoChild.U_Position;
            model.U_SNField = udoChild.U_SNField;
            model.U_DbField = udoChild.U_DbField;
            model.U_AttributeCode = udoChild.U_AttributeCode;
            model.U_DataType = udoChild.U_DataType;
            model.U_Length = udoChild.U_Length;
            model.U_GS1Dsc = udoChild.U_GS1Dsc;
            model.U_DataSource = udoChild.U_DataSource;
            model.U_SourceField = udoChild.U_SourceField;
            model.U_Direction = udoChild.U_Direction;
            model.U_TrimFrom = udoChild.U_TrimFrom;
            model.U_TrimTo = udoChild.U_TrimTo;
            model.U_ClusteringID = udoChild.U_ClusteringID;
            model.U_MGRPO = udoChild.U_MGRPO;
            model.U_MGRMOR = udoChild.U_MGRMOR;
            model.U_DisplayInWMS = udoChild.U_DisplayInWMS;
            model.U_CommonWMS = udoChild.U_CommonWMS;
            model.U_MandatoryScanWMS = udoChild.U_MandatoryScanWMS;
            model.U_DescriptionWMS = udoChild.U_DescriptionWMS;
            model.U_DefaultValue = udoChild.U_DefaultValue;
            model.U_UseSQLQuery = udoChild.U_UseSQLQuery;
            model.U_SQLQuery = udoChild.U_SQLQuery;
            model.U_UNPSequence = udoChild.U_UNPSequence;
            model.DS_AttributeName = udoChild.DS_AttributeName;
            model.U_LineNum = udoChild.U_LineNum;

            // User-defined fields are copied after the fixed ones, onto the same model instance.
            UDFsToModel(udoChild, model);


            return model;
        }

        /// <summary>
        /// Overwrites an existing row with the model's state, so an omitted nullable number clears
        /// the stored value instead of keeping it. For example, if the row holds U_Length 20 and
        /// the model's U_Length is null, the row ends with 0.
        /// </summary>
        public override ISerializationTemplateAttribute Update(ISerializationTemplateAttribute udoChild, CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate.SerializationTemplateAttribute model)
        {
            var parent = ((Core2.Beans.IAdvancedUDOChildBean)udoChild).Parent as ISerializationTemplate;

            if (model.U_Position.HasValue) { udoChild.U_Position = model.U_Position.Value; }
            else { udoChild.U_Position = default(int); }
            // String and reference fields are copied as they are, so a null in the model is
            // written to the row as null.
            udoChild.U_SNField = model.U_SNField;
            udoChild.U_DbField = model.U_DbField;
            udoChild.U_AttributeCode = model.U_AttributeCode;
            if (model.U_Length.HasValue) { udoChild.U_Length = model.U_Length.Value; }
            else { udoChild.U_Length = default(int); }
            udoChild.U_GS1Dsc = model.U_GS1Dsc;
            udoChild.U_DataSource = model.U_DataSource;
            udoChild.U_SourceField = model.U_SourceField;
            udoChild.U_Direction = model.U_Direction;
            if (model.U_TrimFrom.HasValue) { udoChild.U_TrimFrom = model.U_TrimFrom.Value; }
            else { udoChild.U_TrimFrom = default(int); }
            if (model.U_TrimTo.HasValue) { udoChild.U_TrimTo = model.U_TrimTo.Value; }
            else { udoChild.U_TrimTo = default(int); }
            udoChild.U_ClusteringID = model.U_ClusteringID;
            udoChild.U_MGRPO = model.U_MGRPO;
            udoChild.U_MGRMOR = model.U_MGRMOR;
            udoChild.U_DisplayInWMS = model.U_DisplayInWMS;
            udoChild.U_CommonWMS = model.U_CommonWMS;
            udoChild.U_MandatoryScanWMS = model.U_MandatoryScanWMS;
            udoChild.U_DescriptionWMS = model.U_DescriptionWMS;
            udoChild.U_DefaultValue = model.U_DefaultValue;
            udoChild.U_UseSQLQuery = model.U_UseSQLQuery;
            udoChild.U_SQLQuery = model.U_SQLQuery;
            if (model.U_UNPSequence.HasValue) { udoChild.U_UNPSequence = model.U_UNPSequence.Value; }
            else { udoChild.U_UNPSequence = default(int); }


            // Runs after the fixed fields, so a user-defined field mapped onto the same column
            // would win.
            UDFsToUdo(udoChild, model);


            return udoChild;
        }

        /// <summary>
        /// Fills a freshly created row. A null nullable number is skipped here, so the row keeps
        /// whatever value it started with instead of being forced to 0 as in Update.
        /// </summary>
        public override ISerializationTemplateAttribute FillNew(ISerializationTemplateAttribute udoChild, CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate.SerializationTemplateAttribute model)
        {
            var parent = ((Core2.Beans.IAdvancedUDOChildBean)udoChild).Parent as ISerializationTemplate;

            if (model.U_Position.HasValue) udoChild.U_Position = model.U_Position.Value;
            udoChild.U_SNField = model.U_SNField;
            udoChild.U_DbField = model.U_DbField;
            udoChild.U_AttributeCode = model.U_AttributeCode;
            if (model.U_Length.HasValue) udoChild.U_Length = model.U_Length.Value;
            udoChild.U_GS1Dsc = model.U_GS1Dsc;
            udoChild.U_DataSource = model.U_DataSource;
            udoChild.U_SourceField = model.U_SourceField;
            udoChild.U_Direction = model.U_Direction;
            if (model.U_TrimFrom.HasValue) udoChild.U_TrimFrom = model.U_TrimFrom.Value;
            if (model.U_TrimTo.HasValue) udoChild.U_TrimTo = model.U_TrimTo.Value;
            udoChild.U_ClusteringID = model.U_ClusteringID;
            udoChild.U_MGRPO = model.U_MGRPO;
            udoChild.U_MGRMOR = model.U_MGRMOR;
            udoChild.U_DisplayInWMS = model.U_DisplayInWMS;
            udoChild.U_CommonWMS = model.U_CommonWMS;
            udoChild.U_MandatoryScanWMS = model.U_MandatoryScanWMS;
            udoChild.U_DescriptionWMS = model.U_DescriptionWMS;
            udoChild.U_DefaultValue = model.U_DefaultValue;
            udoChild.U_UseSQLQuery = model.U_UseSQLQuery;
            udoChild.U_SQLQuery = model.U_SQLQuery;
            if (model.U_UNPSequence.HasValue) udoChild.U_UNPSequence = model.U_UNPSequence.Value;


            UDFsToUdo(udoChild, model);


            return udoChild;
        }
    }
}
