/*
 * Declares the item text master record mapped to @CT_PF_OITX. Callers set the U_ fields, of which
 * U_TxtCode is the only one marked Required. The system columns and DS_GrName can only be read.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemText
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemText", ObjectCode = "CT_PF_IText", TableName = "@CT_PF_OITX", UDOVersion = "UDO_10")]
    public interface IItemText : IUDOBean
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

        [AppEngineProperty(Required = true)]
        string U_TxtCode { get; set; }
        string U_TxtName { get; set; }
        string U_ProdOrders { get; set; }
        /// <summary>
        /// U_GrpCode is a plain settable string, listed among the other U_ fields.
        /// </summary>
        string U_GrpCode { get; set; }
        string U_ShipDoc { get; set; }
        string U_PickLists { get; set; }
        string U_MSDS { get; set; }
        string U_PurOrders { get; set; }
        string U_Returns { get; set; }
        string U_Other { get; set; }
        string U_Remarks { get; set; }
        /// <summary>
        /// DS_GrName has no setter, so the group name can be read here but never assigned through
        /// this interface.
        /// </summary>
        string DS_GrName { get;}

        /// <summary>
        /// Create Date
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateDate { get;}
        /// <summary>
        /// CreateTime is typed DateTime like CreateDate. All of these redeclared members carry
        /// AppEnginePropertyIgnore.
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
