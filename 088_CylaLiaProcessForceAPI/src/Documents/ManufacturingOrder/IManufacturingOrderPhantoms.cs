/*
 * Declares the row contract for phantom lines of a manufacturing order, bound to its own object
 * code and enumerable as a sequence of its own type. Its fields largely mirror the item lines, but
 * none carries a priority, and only U_Result and U_BatchResult are read-only. U_ActualQty can be
 * set here, while the item-line interface exposes it read-only.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MOR2_CODE")]
    public interface IManufacturingOrderPhantoms :
        IUDOChildBean,
        IEnumerable<IManufacturingOrderPhantoms>, System.Collections.IEnumerable
    {
        /// <summary>
        /// All six identity columns, VisOrder included, are ignored here, unlike the item lines,
        /// where VisOrder is not.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DsRowNum { get; }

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

        int U_Sequence { get; set; }

        string U_ItemCode { get; set; }

        string U_Description { get; set; }

        double U_Factor { get; set; }

        string U_FactorDescription { get; set; }

        double U_Quantity { get; set; }

        double U_Result { get; }

        double U_BatchResult { get; }

        string U_Formula { get; set; }

        string U_InventoryUoM { get; set; }

        string U_Type { get; set; }

        string U_IssueType { get; set; }

        string U_Remarks { get; set; }

        double U_ActualQty { get; set; }

        string U_Editable { get; set; }

        string U_Revision { get; set; }

        int U_BaseLine { get; set; }

        ItemOriginType U_Origin { get; set; }
    }
}
