/*
 * Child rows of an inventory counting header that set what gets counted: item code range, item
 * group, warehouse, bin code range, and flags stored as strings. The attribute keeps the read-only
 * LineId out of AppEngine property mapping.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header
{
    [AppEngineUDOChildBean]
    public interface IInventoryCountingItemDefinition:IUDOChildBean, IEnumerable<IInventoryCountingItemDefinition>
    {
        #region UDO properties
        [AppEnginePropertyIgnore]
        int LineId { get; }
        string U_ItemCodeFrom { get; set; }
        string U_ItemCodeTo { get; set; }
        int U_ItmsGrpCod { get; set; }
        string U_WhsCode { get; set; }
        string U_BinCodeFrom { get; set; }
        string U_BinCodeTo { get; set; }
        string U_ExcludeWithZeroQ { get; set; }
        string U_FreezeItem { get; set; }
        string U_Deleted { get; set; }
        #endregion
    }
}
