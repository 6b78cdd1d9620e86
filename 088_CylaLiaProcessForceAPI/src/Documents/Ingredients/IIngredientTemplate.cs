/*
 * Declares the header of an ingredient template, stored in table @CT_PF_OIGT under object code
 * CT_PF_IgdTemplate. A template holds a required U_Code, a name and remarks. It owns two child
 * collections, one of ingredient rows and one of nutrient rows, and each is typed by its own
 * enumerable child interface. Templates are looked up by code through GetByTmplCode.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOBean(Ignore = false, ObjectType = "IngredientTemplate", ObjectCode = "CT_PF_IgdTemplate", TableName = "@CT_PF_OIGT", UDOVersion = "UDO_10")]
  public interface IIngredientTemplate : IUDOBean, IDisposable
  {
    #region Basic Fields
    /// <summary>
    /// Code is the master key and has no setter, so callers cannot assign it through this
    /// interface.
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
    string U_Name { get; set; }
    string U_Remarks { get; set; }
    #endregion
    #region childrenTables
    IIngredientTemplateIngredients Ingredients { get; set; }
    IIngredientTemplateNutrients Nutrients { get; set; }
    #endregion
    #region Methods
    int GetByTmplCode(string code);
    #endregion
  }
}
