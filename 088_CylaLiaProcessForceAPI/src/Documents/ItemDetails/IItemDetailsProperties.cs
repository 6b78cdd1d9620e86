/*
 * Describes one property row of an item details record, enumerable over its own type. Each row
 * pairs a property code with a condition type, a numeric range and a word code. It also carries
 * display-only unit, name and date strings, and a method that shows loaded rows in a form matrix.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_IDT4_CODE")]
    public interface IItemDetailsProperties : IUDOChildBean, IEnumerable<IItemDetailsProperties>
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
        /// <summary>
        /// The property code is the only field given Priority 2; the system columns above are
        /// excluded from binding.
        /// </summary>
        [AppEngineProperty(Priority = 2)]
        String U_PrpCode { get; set; }
        /// <summary>
        /// U_Expression is a ConditionType enum, and the range bounds are doubles, so a row can
        /// hold a condition such as a range from 2.5 to 7.5.
        /// </summary>
        ConditionType   U_Expression { get; set; }
        double  U_RangeValueFrom { get; set; }
        double  U_RangeValueTo { get; set; }
        /// <summary>
        /// U_WordCode pairs with DS_WordName below, which holds the display name for this code.
        /// </summary>
        String U_WordCode { get; set; }
        String U_Remarks { get; set; }

        /// <summary>
        /// All DS_ fields are settable strings excluded from binding, including the add and update
        /// dates, which are kept as text rather than DateTime.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_PrpUoM { get; set; }
        [AppEnginePropertyIgnore]
        string DS_PrpName { get; set; }
        [AppEnginePropertyIgnore]
        string DS_WordName { get; set; }
        [AppEnginePropertyIgnore]
        string DS_PrpAddDate { get; set; }
        [AppEnginePropertyIgnore]
        string DS_PrpUpdateDate { get; set; }
        #endregion

        /// <summary>
        /// Shows the loaded rows in the form's matrix matrixId.
        /// </summary>
        void AfterLoadToForm(SAPbouiCOM.Form frm, string matrixId);
    }
}
