/*
 * Declares one attribute line of a serialization template as a child bean. Because the type
 * enumerates ISerializationTemplateAttribute, the one object held by
 * ISerializationTemplate.Attributes can be iterated to get line objects of the same type.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationTemplate
{
    [AppEngineUDOChildBean()]
    public interface ISerializationTemplateAttribute : IUDOChildBean, IEnumerable<ISerializationTemplateAttribute>
    {

        #region Properties 

        string Code { get; }
        /// <summary>
        /// LineId and LogInst are excluded by the ignore attribute, even though both still have
        /// getters.
        /// </summary>
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }
        int U_Position { get; set; }
        string U_SNField { get; set; }
        string U_DbField { get; set; }
        string U_AttributeCode { get; set; }
        /// <summary>
        /// U_DataType and DS_AttributeName are get-only and marked read-only, so implementers
        /// supply them.
        /// </summary>
        [AppEnginePropertyReadOnly()]
        string U_DataType { get; }
        int U_Length { get; set; }
        string U_GS1Dsc { get; set; }
        string U_DataSource { get; set; }
        string U_SourceField { get; set; }
        string U_Direction { get; set; }
        /// <summary>
        /// The two trim bounds are plain ints, and the interface does not enforce any order between
        /// them.
        /// </summary>
        int U_TrimFrom { get; set; }
        int U_TrimTo { get; set; }
        string U_ClusteringID { get; set; }
        string U_MGRPO { get; set; }
        string U_MGRMOR { get; set; }
        string U_DisplayInWMS { get; set; }
        string U_CommonWMS { get; set; }
        string U_MandatoryScanWMS { get; set; }
        string U_DescriptionWMS { get; set; }
        string U_DefaultValue { get; set; }
        /// <summary>
        /// U_UseSQLQuery is a string, not a bool. It sits beside the query text in U_SQLQuery.
        /// </summary>
        string U_UseSQLQuery { get; set; }
        string U_SQLQuery { get; set; }
        int U_UNPSequence { get; set; }
        [AppEnginePropertyReadOnly()]
        string DS_AttributeName { get; }
        #endregion

    }
}
