using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.StorageUnit
{
    /// <summary>
    /// Item lines held in a storage unit; Code is ignored on mapping.
    /// </summary>
    [AppEngineUDOChildBean]
    public interface IStorageUnitLine : IUDOChildBean, IEnumerable<IStorageUnitLine>
    {
        #region UDO properties
        [AppEnginePropertyIgnore]
        string Code { get; }
        int LineId { get; }

        /// <summary>
        //// U_ItemCode
        /// </summary>
        string U_ItemCode { get; set; }

        /// <summary>
        //// U_Quantity
        /// </summary>
        double U_Quantity { get; set; }

        /// <summary>
        //// U_ManageType
        /// </summary>
        string U_ManageType { get; set; }

        /// <summary>
        //// U_SnOrBtnAbs
        /// </summary>
        int U_SnOrBtnAbs { get; set; }

        /// <summary>
        //// U_Remarks
        /// </summary>
        string U_Remarks { get; set; }

        /// <summary>
        //// U_ItemType
        /// </summary>
        string U_ItemType { get; set; }

        /// <summary>
        //// U_DistNumber
        /// </summary>
        string U_DistNumber { get; set; }

        /// <summary>
        //// U_LineNum
        /// </summary>
        int U_LineNum { get; set; }

        /// <summary>
        //// U_DraftLineNum
        /// </summary>
        int U_DraftLineNum { get; set; }
        #endregion
    }
}
