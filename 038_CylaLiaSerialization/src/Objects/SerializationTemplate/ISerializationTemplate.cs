/*
 * Declares a serialization template bound to table @CT_SR_OSTM and object type CT_SR_Template. Its
 * attribute and pool lines hang off the Attributes and Pools properties. Separate
 * AttributesDeleted and PoolsDeleted flags sit beside them, and IsUsedInSerialMasterData has only
 * a getter.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;

namespace CylaLia.Serialization.Objects.SerializationTemplate
{
    [AppEngineUDOBean(Ignore = false, TableName = "@CT_SR_OSTM", ObjectType = "CT_SR_Template")]
    public interface ISerializationTemplate : IUDOBean
    {

        #region Properties 

        [AppEngineProperty(IsMasterKey = true)]
		string Code { get; set; }
		string Name { get; set; }
		string U_Active { get; set; }
		string U_Remarks { get; set; }
        ISerializationTemplateAttribute Attributes { get; set; }
        ISerializationTemplatePool Pools { get; set; }
        bool AttributesDeleted { get; set; }
        bool PoolsDeleted { get; set; }
        bool IsUsedInSerialMasterData { get;}
        
        #endregion

    }
}
