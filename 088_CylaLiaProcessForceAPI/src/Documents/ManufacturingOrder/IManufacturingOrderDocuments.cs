/*
 * Declares a read-only view of one child-row type of a user-defined object, bound by its attribute
 * to a single child object code. Every property has only a getter. The interface is also
 * enumerable over its own type, so one instance can be iterated to reach sibling rows.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MOR5_CODE")]
    public interface IManufacturingOrderDocuments : IUDOChildBean, IEnumerable<IManufacturingOrderDocuments>
    {
        /// <summary>
        /// Of the properties, only DocEntry, LineId, Object and LogInst carry
        /// AppEnginePropertyIgnore.
        /// </summary>
        [AppEnginePropertyIgnore]
        int DocEntry { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        int VisOrder { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        int U_OperEntry { get; }

        string U_OperType { get; }

        int U_OperLine { get; }

        int U_BaseEntry { get; }

        string U_BaseType { get; }

        int U_BaseLine { get; }

        string U_ItemCode { get; }

        string U_ItemType { get; }

        int U_ItemLine { get; }

        /// <summary>
        /// Quantity and ResidualQty are double, so exact equality checks on them can fail after
        /// arithmetic.
        /// </summary>
        double U_Quantity { get; }

        string U_WhsCode { get; }

        int U_AdjustEntry { get; }

        string U_AdjustType { get; }

        int U_AdjustLine { get; }

        int U_revTransId { get; }

        int U_SetlTransId { get; }

        int U_PickEntry { get; }

        int U_PickLine { get; }

        string U_PickType { get; }

        string U_DocSeries { get; }

        int U_OperDocNum { get; }

        double U_ResidualQty { get; }

        int U_TimeEntry { get; }

        bool IsRowFilled();
    }
}
