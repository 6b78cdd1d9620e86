/*
 * Maps rows of the serialization attribute table to a bean with Code as master key; each U_
 * property matches a field defined in SerializationAttributeTable.
 */
namespace CylaLia.Serialization.Objects.SerializationAttribute
{
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core2.Beans;
    using System;

    [AppEngineUDOBean(ObjectType = DBInstall.SerializationAttribute.SerializationAttributeTable.OBJECT_CODE, 
                      TableName = "@" + DBInstall.SerializationAttribute.SerializationAttributeTable.TABLE_NAME,
                      Ignore = false)]
    public interface ISerializationAttribute: IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }
        string U_Type { get; set; }
        /// <summary>
        /// The numeric table fields (Length, TrimFrom, TrimTo, UNPSequence) appear as int. The rest
        /// stay strings, including the Y/N flags, which hold "Y" or "N".
        /// </summary>
        int U_Length { get; set; }
        string U_GS1Dsc { get; set; }
        string U_DataSource { get; set; }
        string U_SourceField { get; set; }
        string U_Direction { get; set; }
        int U_TrimFrom { get; set; }
        int U_TrimTo { get; set; }
        string U_ClusteringID { get; set; }
        string U_MGRPO { get; set; }
        string U_MGRMOR { get; set; }
        string U_DisplayInWMS { get; set; }
        string U_CommonWMS { get; set; }
        string U_MandatoryScanWMS { get; set; }
        string U_DescriptionWMS { get; set; }
        String U_DefaultValue { get; set; }
        String U_Remarks { get; set; }
        string U_UseSQLQuery { get; set; }
        string U_SQLQuery { get; set; }
        int U_UNPSequence { get; set; }

        /// <summary>
        /// Read-only, and it matches no field in the table definition.
        /// </summary>
        bool IsUsedInTemplate { get; }
    }
}
