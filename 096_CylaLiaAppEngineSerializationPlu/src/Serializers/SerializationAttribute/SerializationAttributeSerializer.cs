/*
 * Maps a serialization attribute definition between its UDO interface and the model. ToModel
 * copies every field, including IsUsedInTemplate, which Update and FillNew never write back.
 * Update and FillNew write the same set of fields, Code and Name among them. They differ only in
 * how they handle the four nullable numeric fields U_Length, U_TrimFrom, U_TrimTo and
 * U_UNPSequence: Update stores 0 for a null, while FillNew skips the assignment.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationAttribute
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationAttribute;
    using CylaLia.Serialization.Objects.SerializationAttribute;

    public class SerializationAttributeSerializer : UdoBeanSerializer<Models.SerializationAttribute.SerializationAttribute, ISerializationAttribute>
    {
        /// <summary>
        /// Fields are copied one by one with no conversion, and UDFsToModel is called last, after
        /// every fixed field is set.
        /// </summary>
        public override Models.SerializationAttribute.SerializationAttribute ToModel(ISerializationAttribute udo)
        {
            Models.SerializationAttribute.SerializationAttribute model = new Models.SerializationAttribute.SerializationAttribute();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Type = udo.U_Type;
            model.U_Length = udo.U_Length;
            model.U_GS1Dsc = udo.U_GS1Dsc;
            model.U_DataSource = udo.U_DataSource;
            model.U_SourceField = udo.U_SourceField;
            model.U_Direction = udo.U_Direction;
            model.U_TrimFrom = udo.U_TrimFrom;
            model.U_TrimTo = udo.U_TrimTo;
            model.U_ClusteringID = udo.U_ClusteringID;
            model.U_MGRPO = udo.U_MGRPO;
            model.U_MGRMOR = udo.U_MGRMOR;
            model.U_DisplayInWMS = udo.U_DisplayInWMS;
            model.U_CommonWMS = udo.U_CommonWMS;
            model.U_MandatoryScanWMS = udo.U_MandatoryScanWMS;
            model.U_DescriptionWMS = udo.U_DescriptionWMS;
            model.U_DefaultValue = udo.U_DefaultValue;
            model.U_Remarks = udo.U_Remarks;
            model.U_UseSQLQuery = udo.U_UseSQLQuery;
            model.U_SQLQuery = udo.U_SQLQuery;
            model.U_UNPSequence = udo.U_UNPSequence;
            // IsUsedInTemplate is read into the model here, but neither Update nor FillNew assigns
            // it back to the UDO.
            model.IsUsedInTemplate = udo.IsUsedInTemplate;
            UDFsToModel(udo, model);
            return model;
        }

        public override ISerializationAttribute Update(ISerializationAttribute udo, Models.SerializationAttribute.SerializationAttribute model)
        {
            udo.Code = model.Code;
            udo.Name = model.Name;
            udo.U_Type = model.U_Type;
            // A null length sets the stored value to 0. For example, if the model has U_Length
            // null and the UDO holds 20, the UDO ends up at 0.
            if (model.U_Length != null) { udo.U_Length = model.U_Length.Value; } else { udo.U_Length = 0; }
            udo.U_GS1Dsc = model.U_GS1Dsc;
            udo.U_DataSource = model.U_DataSource;
            udo.U_SourceField = model.U_SourceField;
            udo.U_Direction = model.U_Direction;
            // The two trim bounds follow the same rule independently. A null U_TrimFrom with
            // U_TrimTo 5 stores 0 and 5.
            if (model.U_TrimFrom != null) { udo.U_TrimFrom = model.U_TrimFrom.Value; } else { udo.U_TrimFrom = 0; }
            if (model.U_TrimTo != null) { udo.U_TrimTo = model.U_TrimTo.Value; } else { udo.U_TrimTo = 0; }
            udo.U_ClusteringID = model.U_ClusteringID;
            udo.U_MGRPO = model.U_MGRPO;
            udo.U_MGRMOR = model.U_MGRMOR;
            udo.U_DisplayInWMS = model.U_DisplayInWMS;
            udo.U_CommonWMS = model.U_CommonWMS;
            udo.U_MandatoryScanWMS = model.U_MandatoryScanWMS;
            udo.U_DescriptionWMS = model.U_DescriptionWMS;
            udo.U_DefaultValue = model.U_DefaultValue;
            udo.U_Remarks = model.U_Remarks;
            // U_UseSQLQuery and U_SQLQuery are copied as they are; this method does not check one
            // against the other.
            udo.U_UseSQLQuery = model.U_UseSQLQuery;
            udo.U_SQLQuery = model.U_SQLQuery;
            // U_UNPSequence is the last nullable field and, like the others, is set to 0 when
            // null.
            if (model.U_UNPSequence != null) { udo.U_UNPSequence = model.U_UNPSequence.Value; } else { udo.U_UNPSequence = 0; }
            UDFsToUdo(udo, model);
            return udo;
        }

        public override ISerializationAttribute FillNew(ISerializationAttribute udo, Models.SerializationAttribute.SerializationAttribute model)
        {
            udo.Code = model.Code;
            udo.Name = model.Name;
            udo.U_Type = model.U_Type;
            // On creation, a null U_Length is skipped, so the UDO keeps its initial value instead
            // of 0. The same holds for U_TrimFrom, U_TrimTo and U_UNPSequence below.
            if (model.U_Length != null) udo.U_Length = model.U_Length.Value;
            udo.U_GS1Dsc = model.U_GS1Dsc;
            udo.U_DataSource = model.U_DataSource;
            udo.U_SourceField = model.U_SourceField;
            udo.U_Direction = model.U_Direction;
            if (model.U_TrimFrom != null) udo.U_TrimFrom = model.U_TrimFrom.Value;
            if (model.U_TrimTo != null) udo.U_TrimTo = model.U_TrimTo.Value;
            udo.U_ClusteringID = model.U_ClusteringID;
            udo.U_MGRPO = model.U_MGRPO;
            udo.U_MGRMOR = model.U_MGRMOR;
            udo.U_DisplayInWMS = model.U_DisplayInWMS;
            udo.U_CommonWMS = model.U_CommonWMS;
            udo.U_MandatoryScanWMS = model.U_MandatoryScanWMS;
            udo.U_DescriptionWMS = model.U_DescriptionWMS;
            udo.U_DefaultValue = model.U_DefaultValue;
            udo.U_Remarks = model.U_Remarks;
            udo.U_UseSQLQuery = model.U_UseSQLQuery;
            udo.U_SQLQuery = model.U_SQLQuery;
            // UDFsToUdo runs after all the fixed fields, in the same order as in Update.
            if (model.U_UNPSequence != null) udo.U_UNPSequence = model.U_UNPSequence.Value;
            UDFsToUdo(udo, model);
            return udo;
        }
    }
}
