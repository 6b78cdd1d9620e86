/*
 * Describes a group record that the AppEngine attributes bind to the @CT_PF_OIGG table. Code is
 * the master key and the system columns are get-only, so callers can assign only the three U_
 * fields.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.ItemGroupGroup
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemGroupGroup", ObjectCode = "CT_PF_ItemGrpGrp", TableName = "@CT_PF_OIGG", UDOVersion = "UDO_10")]
    public interface IItemGroupGroup : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get;}
        string Name { get;}
        int DocEntry { get;}
        string Canceled { get;}
        string Object { get;}
        int LogInst { get;}
        int UserSign { get;}
        string Transfered { get;}

        /// <summary>
        /// Marked Required for the engine, unlike the name and description fields that follow it.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_GrpCode { get; set; }
        string U_GrpName { get; set; }
        string U_GrpDescription { get; set; }

        /// <summary>
        /// Create Date
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateDate { get;}
        /// <summary>
        /// Each of these is redeclared with new, which hides any same-named member inherited from
        /// IUDOBean. Each also carries AppEnginePropertyIgnore.
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateTime { get;}
        [AppEnginePropertyIgnore]
        new DateTime UpdateDate { get;}
        [AppEnginePropertyIgnore]
        new DateTime UpdateTime { get;}
        [AppEnginePropertyIgnore]
        new string DataSource { get;}
    }
}
