/*
 * Declares one ingredient row of item ingredient data under object code CT_PF_IID1, pairing a
 * required ingredient code with an IngredientCondition and a numeric value.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IID1")]
  public interface IItemIngredientDataIngredients : IUDOChildBean, System.Collections.Generic.IEnumerable<IItemIngredientDataIngredients>
  {
    #region Basic Fields
    [AppEnginePropertyIgnore()]
    string Code { get; }
    /// <summary>
    /// LineId has no AppEnginePropertyIgnore, unlike Code, Object and LogInst.
    /// </summary>
    int LineId { get; }
    [AppEnginePropertyIgnore()]
    string Object { get; }
    [AppEnginePropertyIgnore()]
    int LogInst { get; }
    #endregion
    #region Db Properties

    [AppEngineProperty(Required = true)]
    string U_IgdCode { get; set; }

    IngredientCondition U_Condition { get; set; }
    double U_Value { get; set; }
    #endregion
  }
}
