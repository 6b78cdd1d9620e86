/*
 * Models a serialization template as a header with two line lists. SerializationTemplate is keyed
 * by Code and holds lists of SerializationTemplateAttribute and SerializationTemplatePool. It also
 * has two nullable flags, AttributesDeleted and PoolsDeleted, that carry no DataRow tag. Each line
 * class is keyed by U_LineNum. Attribute lines repeat most SerializationAttribute fields next to
 * U_AttributeCode, while pool lines hold only a pool code and a read-only pool name. All three
 * classes clone by shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using CylaLia.Core2;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelSerializationTemplateName)]
    public class SerializationTemplate : AppEngineUdo, ICloneable
    {
        #region Key

        [Key, DataRow("Code", DataColumnType.CodeField)]
        public string Code { get; set; }

        #endregion

        #region Fields

        [DataRow("U_Name", DataColumnType.NameField)]
        public string Name { get; set; }

        [DataRow("U_Active")]
        public string U_Active { get; set; }

        [DataRow("U_Remarks")]
        public string U_Remarks { get; set; }

        /// <summary>
        /// Plain bool tagged ReadOnly and View, false on a new instance.
        /// </summary>
        [DataRow("IsUsedInSerialMasterData", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public bool IsUsedInSerialMasterData { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// AttributesDeleted and PoolsDeleted are bool? values with three states, null, true and
        /// false. They are separate from the two lists below.
        /// </summary>
        public bool? AttributesDeleted { get; set; }
        public bool? PoolsDeleted { get; set; }
        /// <summary>
        /// Neither list has a DataRow tag, and both stay null until assigned.
        /// </summary>
        public List<SerializationTemplateAttribute> Attributes { get; set; }
        public List<SerializationTemplatePool> Pools { get; set; }

        #endregion
        
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The copy shares the Attributes and Pools list instances with its source. Adding or
        /// removing a line on one shows on the other.
        /// </summary>
        public SerializationTemplate Clone()
        {
            return (SerializationTemplate)MemberwiseClone();
        }

        #endregion
    }

    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelSerializationTemplateAttributeName)]
    public class SerializationTemplateAttribute : AppEngineUdo, ICloneable
    {

        #region Lines

        /// <summary>
        /// Code and Object are read-only DataRow fields here. The Key of an attribute line is
        /// U_LineNum further down.
        /// </summary>
        [DataRow("Code")]
        [ReadOnly(true)]
        public string Code { get; set; }
        [DataRow("Object")]
        [ReadOnly(true)]
        public string Object { get; set; }

        [DataRow("U_Position")]
        public int? U_Position { get; set; }

        [DataRow("U_SNField")]
        public string U_SNField { get; set; }

        [DataRow("U_DbField")]
        public string U_DbField { get; set; }

        [DataRow("U_AttributeCode")]
        public string U_AttributeCode { get; set; }

        /// <summary>
        /// U_DataType is marked ReadOnly, while U_Length and the fields after it carry no ReadOnly
        /// attribute.
        /// </summary>
        [DataRow("U_DataType")]
        [ReadOnly(true)]
        public string U_DataType { get; set; }

        [DataRow("U_Length")]
        public int? U_Length { get; set; }

        [DataRow("U_GS1Dsc")]
        public string U_GS1Dsc { get; set; }

        [DataRow("U_DataSource")]
        public string U_DataSource { get; set; }

        [DataRow("U_SourceField")]
        public string U_SourceField { get; set; }

        [DataRow("U_Direction")]
        public string U_Direction { get; set; }

        [DataRow("U_TrimFrom")]
        public int? U_TrimFrom { get; set; }

        [DataRow("U_TrimTo")]
        public int? U_TrimTo { get; set; }

        [DataRow("U_ClusteringID")]
        public string U_ClusteringID { get; set; }

        [DataRow("U_MGRPO")]
        public string U_MGRPO { get; set; }

        [DataRow("U_MGRMOR")]
        public string U_MGRMOR { get; set; }

        [DataRow("U_DisplayInWMS")]
        public string U_DisplayInWMS { get; set; }

        [DataRow("U_CommonWMS")]
        public string U_CommonWMS { get; set; }

        [DataRow("U_MandatoryScanWMS")]
        public string U_MandatoryScanWMS { get; set; }

        [DataRow("U_DescriptionWMS")]
        public string U_DescriptionWMS { get; set; }

        [DataRow("U_DefaultValue")]
        public string U_DefaultValue { get; set; }

        [DataRow("U_UseSQLQuery")]
        public string U_UseSQLQuery { get; set; }

        [DataRow("U_SQLQuery")]
        public string U_SQLQuery { get; set; }

        /// <summary>
        /// Here U_UNPSequence comes before U_UNPSeg and U_UNPID, the reverse of their order in
        /// SerializationAttribute. The property order differs, but the tags match.
        /// </summary>
        [DataRow("U_UNPSequence")]
        public int? U_UNPSequence { get; set; }

        [DataRow("U_UNPSeg")]
        public string U_UNPSeg { get; set; }

        [DataRow("U_UNPID")]
        public string U_UNPID { get; set; }

        #endregion

        /// <summary>
        /// DS_AttributeName sits outside the Lines region and is a read-only View column.
        /// </summary>
        [DataRow("DS_AttributeName", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string DS_AttributeName { get; set; }

        #region Additonal keys

        /// <summary>
        /// Key of the line. As a plain int it is 0 until set, and it is tagged GridOnly.
        /// </summary>
        [Key]
        [DataRow("U_LineNum", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.GridOnly)]
        [ReadOnly(true)]
        public int U_LineNum { get; set; }

        #endregion
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public SerializationTemplateAttribute Clone()
        {
            return (SerializationTemplateAttribute)MemberwiseClone();
        }

        #endregion

    }

    /// <summary>
    /// Unlike the attribute line class, this one has no Code or Object property. It holds only the
    /// pool code, the pool name and the line key.
    /// </summary>
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelSerializationTemplatePoolName)]
    public class SerializationTemplatePool : AppEngineUdo, ICloneable
    {

        #region Lines

        [DataRow("U_PoolCode")]
        public string U_PoolCode { get; set; }

        /// <summary>
        /// Tagged NonEditable without a ColumnKind, unlike the other DS_ fields in this file.
        /// </summary>
        [DataRow("DS_PoolName", DataColumnType.NonEditable)]
        [ReadOnly(true)]
        public string DS_PoolName { get; set; }

        #endregion

        #region Additonal keys

        [Key]
        [DataRow("U_LineNum", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.GridOnly)]
        [ReadOnly(true)]
        public int U_LineNum { get; set; }

        #endregion
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public SerializationTemplatePool Clone()
        {
            return (SerializationTemplatePool)MemberwiseClone();
        }
        #endregion
    }
}
