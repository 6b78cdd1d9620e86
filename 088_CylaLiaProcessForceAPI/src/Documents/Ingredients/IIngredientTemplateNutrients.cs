/*
 * Declares one nutrient row of a template under object code CT_PF_IgdTmpNut, holding a required
 * nutrient code and a numeric value.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IgdTmpNut")]
  public interface IIngredientTemplateNutrients : IUDOChildBean, System.Collections.Generic.IEnumerable<IIngredientTemplateNutrients>
  {
    #region Basic Fields
    [AppEnginePropertyIgnore()]
    string Code { get; }
    [AppEnginePropertyIgnore()]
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
   /// <summary>
   /// Category is get-only and, unlike U_NutCode and U_Value, has no U_ prefix.
   /// </summary>
   string Category { get; }
  }
}
