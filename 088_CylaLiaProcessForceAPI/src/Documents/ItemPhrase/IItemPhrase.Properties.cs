/*
 * Declares the item phrase record mapped to @CT_PF_OIPH. Because the interface is partial, further
 * members of IItemPhrase may be declared in other parts. In this part callers set the U_ fields
 * and read the system columns and GroupName, and U_PhCode is the only field marked Required.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemPhrases", ObjectCode = "CT_PF_OIPhra", TableName = "@CT_PF_OIPH", UDOVersion = "UDO_10")]
    public partial interface IItemPhrase : IUDOBean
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
        string U_PhCode { get; set; }
        string U_PhName { get; set; }
        /// <summary>
        /// U_GrpCode is a plain string code, and nothing in this declaration checks it against a
        /// group record.
        /// </summary>
        string U_GrpCode { get; set; }
        string U_ProdOrders { get; set; }
        string U_ShipDoc { get; set; }
        string U_PickLists { get; set; }
        string U_MSDS { get; set; }
        string U_PurOrders { get; set; }
        string U_Returns { get; set; }
        string U_Other { get; set; }
        string U_Remarks { get; set; }

        /// <summary>
        /// GroupName has no setter, so it can be read through this interface but never assigned.
        /// </summary>
        string GroupName { get;}

        /// <summary>
        /// Create Date
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateDate { get;}
        /// <summary>
        /// These redeclare members with new and carry AppEnginePropertyIgnore, so they stay
        /// read-only through this interface.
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
