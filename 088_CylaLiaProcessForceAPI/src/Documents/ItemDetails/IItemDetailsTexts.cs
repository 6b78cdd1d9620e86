/*
 * Describes one text row of an item details record. Each row is a child bean enumerable over its
 * own type and holds a text code, a validity window, add and update dates, string per-document
 * flags and a text name.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_IDT7_Code")]
    public interface IItemDetailsTexts : IUDOChildBean, IEnumerable<IItemDetailsTexts>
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

        #region User Defined Properties
        /// <summary>
        /// The text code carries Priority 2; the system columns above are excluded from binding.
        /// </summary>
        [AppEngineProperty(Priority = 2)]
        String U_TxtCode { get; set; }
        /// <summary>
        /// Validity dates and change dates are all DateTime values bound to stored columns.
        /// </summary>
        DateTime U_FromDate { get; set; }
        DateTime U_ToDate { get; set; }
        DateTime U_AddDate { get; set; }
        DateTime U_UpdateDate { get; set; }
        /// <summary>
        /// As in the group and phrase rows, these per-document flags are strings rather than
        /// YesNoType.
        /// </summary>
        String U_ProdOrders { get; set; }
        String U_ShipDoc { get; set; }
        String U_PickLists { get; set; }
        String U_MSDS { get; set; }
        String U_PurOrders { get; set; }
        String U_Returns { get; set; }
        String U_Other { get; set; }
        /// <summary>
        /// TextName has no U_ prefix and is not marked ignored.
        /// </summary>
        String TextName { get; set; }
        #endregion
    }
}
