/*
 * Declares the bound shape of an item classification group record: its attribute binds the
 * interface to object code CT_PF_ItemClasGrp and table @CT_PF_OICG. It exposes read-only system
 * columns and three writable U_ fields for group code, name and description.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemClassificationGroup
{
    [AppEngineUDOBean(Ignore = false
                    , ObjectType = "ItemClassificationGroup"
                    , ObjectCode = "CT_PF_ItemClasGrp"
                    , TableName = "@CT_PF_OICG"
                    , UDOVersion = "UDO_10")]
    public interface IItemClassificationGroup : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        String Code { get; }
        String Name { get; }
        int DocEntry { get; }
        /// <summary>
        /// U_GrpCode is the only property here flagged Required. Code is marked as the master key
        /// instead, and name, description and system columns carry no such flag.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_GrpCode { get; set; }
        string U_GrpName { get; set; }
        string U_GrpDescription { get; set; }
        String Canceled { get; }
        String Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        String Transfered { get; }
        /// <summary>
        /// The four audit timestamps and DataSource are excluded with AppEnginePropertyIgnore,
        /// unlike the other read-only system columns above them.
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
    }
}
