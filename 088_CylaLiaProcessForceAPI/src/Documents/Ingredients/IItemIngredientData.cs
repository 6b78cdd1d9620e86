/*
 * Declares the ingredient data header for one item, stored in @CT_PF_OIID under object code
 * CT_PF_ItmIgdData. A record is looked up by an item code together with a revision. It carries
 * quantity, unit, template, category and energy fields. It owns six child collections: allergens,
 * certificates, ingredients, nutrients, classifications and specifications.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOBean(Ignore = false, ObjectType = "ItemIngredientData", ObjectCode = "CT_PF_ItmIgdData", TableName = "@CT_PF_OIID", UDOVersion = "UDO_10")]
  public interface IItemIngredientData : IUDOBean, IDisposable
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
    string U_PFVersion { get; set; }
    string U_PFDBVersion { get; set; }
    /// <summary>
    /// U_ItemCode is the only member of this contract marked Required, while Code stays the master
    /// key.
    /// </summary>
    [AppEngineProperty(Required = true)]
    string U_ItemCode { get; set; }
    string U_Revision { get; set; }
    double U_Quantity { get; set; }
    string U_AltUoM { get; set; }
    string U_IgdTmpl { get; set; }
    string U_Category { get; set; }
    string U_AltCode { get; set; }
    /// <summary>
    /// Of the two energy members only U_KCal has a setter; EnergyInKJoules below can only be read
    /// through this interface.
    /// </summary>
    double U_KCal { get; set; }
    string U_Remarks { get; set; }
    string U_IntakeCode { get; set; }
    #endregion
    #region childrenTables
    IItemIngredientDataAllergens Allergens { get; set; }
    IItemIngredientDataCertificates Certificates { get; set; }
    IItemIngredientDataIngredients Ingredients { get; set; }
    IItemIngredientDataNutrients Nutrients { get; set; }
    IItemIngredientDataClassifications Classifications { get; set; }
    IItemIngredientDataSpecifications Specifications { get; set; }
    #endregion
    #region Calculable properties
    string InventoryUoM { get; }
    string ItemName { get; }
    double EnergyInKJoules { get; }
    #endregion
    #region Methods
    /// <summary>
    /// Rollup takes no arguments and reports its outcome only as a bool.
    /// </summary>
    bool Rollup();
    /// <summary>
    /// The lookup takes the item code and the revision as a pair, the same two values held in
    /// U_ItemCode and U_Revision.
    /// </summary>
    int GetByCodeAndRevision(string itemCode, string revision);
    #endregion
  }
}
