/*
 * Declares an item property group mapped to @CT_PF_OIPG, together with its subgroup lines. The
 * group has its own code, name and description, and also a Subgroups value of
 * IItemPropertyGroupSubgroups. Each subgroup line has a subgroup code, name and description.
 * Because the child type is enumerable over itself, one Subgroups value is iterated to visit every
 * line.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

using CylaLia.ProcessForce.API.Documents.ItemPropertyGroup;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemPropertyGroup
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemPropertyGroup", ObjectCode = "CT_PF_ItemPrpGrp", TableName = "@CT_PF_OIPG", UDOVersion = "UDO_10")]
    public interface IItemPropertyGroup : IUDOBean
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
        /// U_GrpCode is the only group field marked Required.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_GrpCode { get; set; }
        string U_GrpName { get; set; }
        string U_GrpDescription { get; set; }
        /// <summary>
        /// Subgroups has a setter, so the whole child collection can be replaced as one object.
        /// </summary>
        IItemPropertyGroupSubgroups Subgroups { get; set; }

        /// <summary>
        /// Create Date
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateDate { get;}
        [AppEnginePropertyIgnore]
        new DateTime CreateTime { get;}
        [AppEnginePropertyIgnore]
        new DateTime UpdateDate { get;}
        [AppEnginePropertyIgnore]
        new DateTime UpdateTime { get;}
        [AppEnginePropertyIgnore]
        new string DataSource { get;}
    }

    /// <summary>
    /// The child bean attribute gives CT_PF_IPG1_CODE as its object code.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_IPG1_CODE")]
    public interface IItemPropertyGroupSubgroups : IUDOChildBean, IEnumerable<IItemPropertyGroupSubgroups>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }
        /// <summary>
        /// Code, Object and LogInst are marked to be ignored. That leaves LineId and the three
        /// U_SubGrp fields without the ignore attribute.
        /// </summary>
        int LineId { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        /// <summary>
        /// These three subgroup fields have setters, and none of them is marked Required.
        /// </summary>
        string U_SubGrpCode { get; set; }
        string U_SubGrpName { get; set; }
        string U_SubGrpDescription { get; set; }
    }
}
