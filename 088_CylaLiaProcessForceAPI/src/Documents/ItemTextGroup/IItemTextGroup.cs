/*
 * Declares a text group record mapped to @CT_PF_OITG. It has the same shape as the other group
 * beans: a get-only master key Code and system columns, plus settable group code, name and
 * description.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemTextGroup
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemTextGroup", ObjectCode = "CT_PF_ItemTxtGrp", TableName = "@CT_PF_OITG", UDOVersion = "UDO_10")]
    public interface IItemTextGroup : IUDOBean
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
        /// Only U_GrpCode is marked Required. U_GrpName and U_GrpDescription carry no such mark.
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
        /// These members use new to hide any inherited member of the same name and are marked to be
        /// ignored.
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
