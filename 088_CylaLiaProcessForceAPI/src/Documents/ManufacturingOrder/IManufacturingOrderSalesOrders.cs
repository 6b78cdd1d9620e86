/*
 * Declares the sales-order link rows of a manufacturing order, with their own object code and
 * enumerable as a sequence of their own type. Every U_ field is settable and none is ranked by
 * priority.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MOR6_CODE")]
    public interface IManufacturingOrderSalesOrders : IUDOChildBean, IEnumerable<IManufacturingOrderSalesOrders>, System.Collections.IEnumerable
    {

        [AppEnginePropertyIgnore]
        int DocEntry { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        int VisOrder { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        int U_DocEntry { get; set; }

        string U_DocNo { get; set; }

        int U_LineNo { get; set; }

        string U_ItemCode { get; set; }

        string U_ItemName { get; set; }

        double U_Quantity { get; set; }

        string U_WhsCode { get; set; }

        YesNoType U_IsViaMRP { get; set; }

        /// <summary>
        /// IsRowFilled is the only method; the rule for when a row counts as filled lives in the
        /// implementation.
        /// </summary>
        bool IsRowFilled();
    }
}
