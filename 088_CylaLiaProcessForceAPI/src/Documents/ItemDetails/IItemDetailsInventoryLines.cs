/*
 * Describes one inventory line of an item details record, enumerable over its own type. Each line
 * sets minimum, maximum and required stock for a parent item, revision and warehouse, plus a
 * warehouse name kept apart from binding.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_IDT13_CODE")]
    public interface IItemDetailsInventoryLines : IUDOChildBean, IEnumerable<IItemDetailsInventoryLines>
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
        /// Parent item, revision and warehouse together say which item revision in which warehouse
        /// the stock limits below apply to.
        /// </summary>
        String U_ParentItemCode { get; set; }
        String U_RevisionCode { get; set; }
        String U_WhsCode { get; set; }
        /// <summary>
        /// The three stock levels are doubles, so fractional quantities are allowed.
        /// </summary>
        double U_MinStock { get; set; }
        double U_MaxStock { get; set; }
        double U_ReqStock { get; set; }
        #endregion

        #region Display Source Properties
        /// <summary>
        /// DS_WhsName is settable but excluded from binding, so writing it does not change a bound
        /// column.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_WhsName { get; set; }
        #endregion
    }
}
