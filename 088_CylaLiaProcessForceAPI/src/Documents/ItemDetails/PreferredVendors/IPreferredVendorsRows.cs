/*
 * Describes one preferred vendor row, enumerable over its own type. Each row holds a vendor code,
 * default flag, percentage and date window for an item. It also carries read-only vendor name,
 * price list and last purchase price values and a filled flag.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_PrefVendors")]
    public interface IPreferredVendorsRows : IUDOChildBean, IEnumerable<IPreferredVendorsRows>
    {
        #region System Properties
        [AppEnginePropertyIgnore]
        String Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        String Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        #endregion

        #region Child Properties
        String U_ItemCode { get; set; }
        String U_VendorCode { get; set; }
        /// <summary>
        /// U_IsDefault is the row-level flag behind the parent's default vendor methods.
        /// </summary>
        YesNoType U_IsDefault { get; set; }
        double U_Percentage { get; set; }
        /// <summary>
        /// Start and end dates bound the period that U_Percentage covers.
        /// </summary>
        DateTime U_StartDate { get; set; }
        DateTime U_EndDate { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// These DS_ values are get-only and, unlike IsFilled, are not marked
        /// AppEnginePropertyIgnore.
        /// </summary>
        String DS_VendorName { get; }
        String DS_PriceListName { get; }
        double DS_PriceListPrice { get; }
        double DS_LastPurchasePrice { get; }
        /// <summary>
        /// IsFilled is get-only and excluded from binding.
        /// </summary>
        [AppEnginePropertyIgnore]
        bool IsFilled { get; }
        #endregion
    }
}
