/*
 * Maps rows of the allocated serial number table, found through its object code and "@"-prefixed
 * table name, to a bean with Code as master key plus the pool, serial number and status fields.
 */
namespace CylaLia.Serialization.Objects.AllocatedSerialNumber
{
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core2.Beans;

    [AppEngineUDOBean(ObjectType = DBInstall.AllocatedSerialNumber.AllocatedSerialNumberTable.OBJECT_CODE,
                      TableName = "@" + DBInstall.AllocatedSerialNumber.AllocatedSerialNumberTable.TABLE_NAME,
                      Ignore = false)]
    public interface IAllocatedSerialNumber: IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string U_PoolCode { get; set; }
        string U_SerialNumber { get; set; }
        string U_Status { get; set; }
    }
}
