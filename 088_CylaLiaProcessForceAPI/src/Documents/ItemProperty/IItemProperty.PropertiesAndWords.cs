/*
 * Defines an item property record mapped to @CT_PF_OIPR, together with its word lines.
 * IItemProperty holds a Words value of IItemPropertyWords and a BusinessPartnerRelations object.
 * The word child type is enumerable over itself, so one Words value is walked with foreach to
 * reach each line with its U_WordCode. The DS_ members on both types are get-only.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.ItemProperty;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemProperty", ObjectCode = "CT_PF_ItemPrp", TableName = "@CT_PF_OIPR", UDOVersion = "UDO_10")]
    public partial interface IItemProperty : IUDOBean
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
        string U_PrpCode { get; set; }
        string U_PrpName { get; set; }
        string U_PrpDesc { get; set; }
        string U_UoM { get; set; }
        string U_GrpCode { get; set; }
        /// <summary>
        /// U_SubGrpLineNo is stored as an int, while U_GrpCode beside it is a string code.
        /// </summary>
        int U_SubGrpLineNo { get; set; }
        string U_IsQcTesting { get; set; }
        string U_ProdOrders { get; set; }
        string U_ShipDoc { get; set; }
        string U_PickLists { get; set; }
        string U_MSDS { get; set; }
        string U_PurOrders { get; set; }
        string U_Returns { get; set; }
        string U_Other { get; set; }
        /// <summary>
        /// The DS_ group and subgroup names and descriptions have no setters, so they cannot be
        /// assigned through this interface.
        /// </summary>
        string DS_GrpName { get;}
        string DS_GrpDesc { get;}
        string DS_SubGrpCode { get;}
        string DS_SubGrpName { get;}
        string DS_SubGrpDesc { get;}
        /// <summary>
        /// Words and BusinessPartnerRelations both have setters, so a caller can replace a whole
        /// child object as well as change its contents.
        /// </summary>
        IItemPropertyWords Words { get; set; }
        IBusinessPartnerRelations BusinessPartnerRelations { get; set; }

        #region Inherited Properties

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
        #endregion
    }

    /// <summary>
    /// This child bean extends IEnumerable of its own type, so one instance stands for the word
    /// collection and yields line objects when it is enumerated.
    /// </summary>
    [AppEngineUDOChildBean( ObjectCode = "CT_PF_IPR1_CODE")]
    public interface IItemPropertyWords : IUDOChildBean, IEnumerable<IItemPropertyWords>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }
        /// <summary>
        /// Apart from U_WordCode, LineId is the only member here without AppEnginePropertyIgnore.
        /// Code, Object, LogInst and both DS_ fields are all marked to be ignored.
        /// </summary>
        int LineId { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        string U_WordCode { get; set; }
        /// <summary>
        /// The DS_ word name and remarks are get-only and marked to be ignored.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_WordName { get;}
        [AppEnginePropertyIgnore]
        string DS_WordRemarks { get;}

    }
}
