/*
 * Stored configuration record holding one key and value pair, with Code and Name.
 */
namespace CylaLia.WMS.API.BusinessObjects.Configuration.CustomConfig
{
    using CylaLia.Core2.Beans;

    public interface ICustomConfigObject : IUDOBean
    {
        #region UDO properties
        string Code { get; set; }
        string Name { get; set; }
        string U_Key { get; set; }
        string U_Value { get; set; }
        #endregion
    }
}
