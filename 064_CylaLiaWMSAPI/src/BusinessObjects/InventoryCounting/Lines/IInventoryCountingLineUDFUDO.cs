/*
 * Auto-increment record holding one user-defined field name and value for a counting line. The
 * line is identified by counting code, item, warehouse and bin.
 */
namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines
{
    using CylaLia.Core2.Beans;

    public interface IInventoryCountingLineUDFUDO : IAutoIncrementBean
    {
        #region UDO properties
        int Code {get;set;}
        string Name {get;set;}
        string ICWMSCode { get; set; }
        string UDFName {get;set;}
        string UDFValue { get; set; }
        string ItemCode { get; set; }
        string WhsCode { get; set; }
        string BinAbs { get; set; }
        #endregion
    }
}
