/*
 * Declares one classification row of item ingredient data under object code CT_PF_IID4. Besides
 * the framework columns it carries only the required U_ClassCode, and the type is enumerable over
 * its own rows.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IID4")]
  public interface IItemIngredientDataClassifications : IUDOChildBean, System.Collections.Generic.IEnumerable<IItemIngredientDataClassifications>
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
    string U_ClassCode { get; set; }

    #endregion
  }
}
