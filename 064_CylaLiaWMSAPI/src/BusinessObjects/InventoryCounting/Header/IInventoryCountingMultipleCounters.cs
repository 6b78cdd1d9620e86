/*
 * Child rows listing the users of a counting that has multiple counters. Each row can enumerate
 * its siblings, and LineId is kept out of AppEngine mapping.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header
{
    [AppEngineUDOChildBean]
    public interface IInventoryCountingMultipleCounters : IUDOChildBean, IEnumerable<IInventoryCountingMultipleCounters>
    {
        #region UDO properties
        [AppEnginePropertyIgnore]
        int LineId { get; }
        string U_UserCode { get; set; }
        string U_Deleted { get; set; }
        #endregion
    }
}
