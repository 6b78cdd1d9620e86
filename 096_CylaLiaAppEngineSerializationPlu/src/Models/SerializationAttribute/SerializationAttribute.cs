/*
 * Describes one serialization attribute as an AppEngineUdo record keyed by Code. Apart from the
 * key, the properties are mostly nullable ints or strings with DataRow tags. They cover type,
 * length, data source, a trim range, segment identifiers, WMS display flags, a default value and
 * an optional SQL query. A read-only IsUsedInTemplate flag sits alongside them. Both the
 * ICloneable and the typed Clone return a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using CylaLia.Core2;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationAttribute
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelSerializationAttributeName)]
    public class SerializationAttribute : AppEngineUdo, ICloneable
    {
        #region Key

        [Key, DataRow("Code", DataColumnType.CodeField)]
        public string Code { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// The property is named Name, while its DataRow tag reads U_Name with the NameField type.
        /// The two spellings differ.
        /// </summary>
        [DataRow("U_Name", DataColumnType.NameField)]
        public string Name { get; set; }

        [DataRow("U_Type")]
        public string U_Type { get; set; }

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

        /// <summary>
        /// U_TrimFrom and U_TrimTo are each nullable, so either bound can be absent independently
        /// of the other.
        /// </summary>
        [DataRow("U_TrimFrom")]
        public int? U_TrimFrom { get; set; }

        [DataRow("U_TrimTo")]
        public int? U_TrimTo { get; set; }

        [DataRow("U_UNPSeg")]
        public string U_UNPSeg { get; set; }

        [DataRow("U_UNPID")]
        public string U_UNPID { get; set; }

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

        [DataRow("U_Remarks")]
        public string U_Remarks { get; set; }

        /// <summary>
        /// U_UseSQLQuery is held as a string, not a bool, next to the query text in U_SQLQuery.
        /// </summary>
        [DataRow("U_UseSQLQuery")]
        public string U_UseSQLQuery { get; set; }

        [DataRow("U_SQLQuery")]
        public string U_SQLQuery { get; set; }

        [DataRow("U_UNPSequence")]
        public int? U_UNPSequence { get; set; }

        /// <summary>
        /// Plain bool tagged FormOnly and ReadOnly. It is false on a new instance.
        /// </summary>
        [DataRow("IsUsedInTemplate", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.FormOnly)]
        [ReadOnly(true)]
        public bool IsUsedInTemplate { get; set; }

        #endregion
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public SerializationAttribute Clone()
        {
            return (SerializationAttribute)MemberwiseClone();
        }
        #endregion
    }
}
