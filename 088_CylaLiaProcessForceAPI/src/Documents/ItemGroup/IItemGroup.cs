/*
 * Declares the item group document, bound to table @CT_PF_OIGR under object code CT_PF_OIGroup. It
 * joins read-only system columns, a required group code and its name, string per-document flags,
 * remarks, and a parent-group code. A get-only GroupName completes it.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemGroup
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemGroup", ObjectCode = "CT_PF_OIGroup", TableName = "@CT_PF_OIGR")]
    public interface IItemGroup : IUDOBean
    {
        /// <summary>
        /// Code is the master key, while U_GrpCode below is the field flagged Required.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        String Code { get; }
        String Name { get; }
        int DocEntry { get; }
        #region System fields
        String Canceled { get; }
        String Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        String Transfered { get; }

        /// <summary>
        /// Only the audit timestamps and DataSource are excluded from binding.
        /// </summary>
        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore]
        String DataSource { get; }
        #endregion
        #region Normal fields

        [AppEngineProperty(Required = true)]
        String U_GrpCode { get; set; }
        String U_GrpName { get; set; }
        /// <summary>
        /// The per-document flags are strings here too; U_GGrpCode sits among them as a separate
        /// code field.
        /// </summary>
        String U_ProdOrders { get; set; }
        String U_GGrpCode { get; set; }
        String U_ShipDoc { get; set; }
        String U_PickLists { get; set; }
        String U_MSDS { get; set; }
        String U_PurOrders { get; set; }
        String U_Returns { get; set; }
        String U_Other { get; set; }
        String U_Remarks { get; set; }
        #endregion

        /// <summary>
        /// GroupName is get-only, has no U_ prefix and carries no ignore attribute.
        /// </summary>
        String GroupName { get; }
    }
}
