/*
 * Declares one nutrient row of item ingredient data under object code CT_PF_IID2, with a required
 * nutrient code and a numeric value.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IID2")]
  public interface IItemIngredientDataNutrients : IUDOChildBean, System.Collections.Generic.IEnumerable<IItemIngredientDataNutrients>
  {
    #region Basic Fields
    [AppEnginePropertyIgnore()]
    string Code { get; }
    /// <summary>
    /// Unlike Code, Object and LogInst, LineId carries no AppEnginePropertyIgnore.
    /// </summary>
    int LineId { get; }
    [AppEnginePropertyIgnore()]
    string Object { get; }
    [AppEnginePropertyIgnore()]
    int LogInst { get; }
    #endregion
    #region Db Properties

    [AppEngineProperty(Required = true)]
    string U_NutCode { get; set; }

    double U_Value { get; set; }
    #endregion
  }
}
