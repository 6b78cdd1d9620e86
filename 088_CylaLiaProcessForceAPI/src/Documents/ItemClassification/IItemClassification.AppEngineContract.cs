/*
 * Declares the item classification record in @CT_PF_OICL under object code CT_PF_ItemClass, as a
 * partial interface. Each record has a required U_ClsCode, a name, U_GrpCode and remarks. It also
 * has seven YesNoType flags, such as U_ProdOrders, U_ShipDoc and U_MSDS, each settable on its own.
 * Records are fetched by class code through GetByClsCode.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
  [AppEngineUDOBean(Ignore = false, ObjectType = "ItemClassification", ObjectCode = "CT_PF_ItemClass", TableName = "@CT_PF_OICL", UDOVersion = "UDO_10")]
  public partial interface IItemClassification : IUDOBean, IDisposable
  {
    #region Basic Fields
    [AppEngineProperty(IsMasterKey = true)]
    string Code { get; }
    string Name { get; }
    int DocEntry { get; }
    string Canceled { get; }
    string Object { get; }
    int LogInst { get; }
    int UserSign { get; }
    string Transfered { get; }
    #endregion
    #region MetaInformation
    [AppEnginePropertyIgnore()]
    System.DateTime CreateDate { get; }
    [AppEnginePropertyIgnore()]
    System.DateTime CreateTime { get; }
    [AppEnginePropertyIgnore()]
    System.DateTime UpdateDate { get; }
    [AppEnginePropertyIgnore()]
    System.DateTime UpdateTime { get; }
    [AppEnginePropertyIgnore()]
    string DataSource { get; }
    #endregion
    #region UserFields
    [AppEngineProperty(Required = true)]
    string U_ClsCode { get; set; }
    string U_ClsName { get; set; }
    string U_GrpCode { get; set; }
    string U_Remarks { get; set; }
    YesNoType U_ProdOrders { get; set; }
    YesNoType U_ShipDoc { get; set; }
    YesNoType U_PickLists { get; set; }
    YesNoType U_MSDS { get; set; }
    YesNoType U_PurOrders { get; set; }
    YesNoType U_Returns { get; set; }
    YesNoType U_Other { get; set; }

    #endregion
    #region Methods

    int GetByClsCode(string ClsCode);
    #endregion
    /// <summary>
    /// GroupName is get-only and sits beside the settable U_GrpCode, so it can be read but not
    /// written through this interface.
    /// </summary>
    string GroupName { get; }
  }
}
