/*
 * Declares one ingredient row of a template under object code CT_PF_IgdTmplIngredients. Only
 * U_IgdCode and U_Value are settable; the category, unit and description values can only be read.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IgdTmplIngredients")]
  public interface IIngredientTemplateIngredients : IUDOChildBean, System.Collections.Generic.IEnumerable<IIngredientTemplateIngredients>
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
    string U_IgdCode { get; set; }

    double U_Value { get; set; }
    #endregion
    #region calculable
    /// <summary>
    /// The calculable members have getters only, so their values come from the implementing class
    /// and cannot be assigned through this interface.
    /// </summary>
    string IngredientCode { get; }
    string CategoryName { get; }
    string CategoryCode { get; }
    string UoM { get;  }
    string IngredientDescription { get; }
    string AlternativeCode { get; }
    #endregion
  }
}
