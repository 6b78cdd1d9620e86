/*
 * Declares a serialization rule bound to table @CT_SR_OSRU and object type CT_SR_Rule. A rule
 * pairs an integer position with an item group, item code and revision, and names a template by
 * U_TemplateCode. RecalculatePositions is a plain bool without the U_ prefix.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;

namespace CylaLia.Serialization.Objects.SerializationRule
{
    [AppEngineUDOBean(Ignore = false, TableName = "@CT_SR_OSRU", ObjectType = "CT_SR_Rule")]
    public interface ISerializationRule : IUDOBean
    {

        #region Properties 

        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }
        int U_Position { get; set; }
        int U_ItmsGrpCod { get; set; } 
        string U_ItemCode { get; set; }
        string U_Revision { get; set; }
        string U_TemplateCode { get; set; }
        bool RecalculatePositions { get; set; }

        #endregion

    }
}
