/*
 * Declares the nutrient master record stored in @CT_PF_ONUT under object code CT_PF_Nutrient. It
 * holds a required U_Code with U_Desc, U_UoM, U_CatCode, U_AltCode and remarks, plus the framework
 * header and timestamp fields. Records are fetched by code through GetByCode.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOBean(Ignore = false, ObjectType = "Nutrient", ObjectCode = "CT_PF_Nutrient", TableName = "@CT_PF_ONUT", UDOVersion = "UDO_10")]
  public interface INutrient : IUDOBean, IDisposable
  {
    #region Basic Fields
    /// <summary>
    /// Code is the read-only master key, while U_Code is the settable, required code a caller fills
    /// in.
    /// </summary>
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
    string U_PFVersion { get; set; }
    string U_PFDBVersion { get; set; }
    [AppEngineProperty(Required = true)]
    string U_Code { get; set; }
    string U_Desc { get; set; }
    string U_UoM { get; set; }
    string U_CatCode { get; set; }
    string U_AltCode { get; set; }
    string U_Remarks { get; set; }
    #endregion
    #region Methods
    int GetByCode(string code);
    #endregion
  }
}
