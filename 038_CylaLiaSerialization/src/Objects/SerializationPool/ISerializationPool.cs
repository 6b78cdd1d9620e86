/*
 * Declares a serialization pool bound to table @CT_SR_OSPU and object type CT_SR_Pool, keyed on a
 * settable Code. Settable fields hold a type, a total, a query and InitialSerialNumbers as one
 * string. Read-only members marked DS_ expose usage and linkage figures.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;

namespace CylaLia.Serialization.Objects.SerializationPool
{
    [AppEngineUDOBean(Ignore = false, TableName = "@CT_SR_OSPU", ObjectType = "CT_SR_Pool")]
    public interface ISerializationPool : IUDOBean
    {

        #region Properties 

        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }
        string U_Type { get; set; }
        int U_Total { get; set; }
        string InitialSerialNumbers { get; set; }
        string U_Query { get; set; }
        #endregion

        /// <summary>
        /// Each DS_ member has only a getter and carries the read-only attribute. The interface
        /// declares no relation between DS_Used, DS_Free and U_Total.
        /// </summary>
        [AppEnginePropertyReadOnly]
        int DS_Used { get; }

        [AppEnginePropertyReadOnly]
        int DS_Free { get; }

        [AppEnginePropertyReadOnly]
        string DS_ItemCode { get; }

        [AppEnginePropertyReadOnly]
        string DS_Revision { get; }

        [AppEnginePropertyReadOnly]
        int DS_MOR_DN { get; }

        [AppEnginePropertyReadOnly]
        bool DS_UsedInTemplateOrSMD { get; }
    }
}
