/*
 * Declares one allergen row of item ingredient data under object code CT_PF_IID3, with a required
 * allergen code and a YesNoType flag U_CrossCtmn.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IID3")]
  public interface IItemIngredientDataAllergens : IUDOChildBean, System.Collections.Generic.IEnumerable<IItemIngredientDataAllergens>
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
    string U_AlgCode { get; set; }

    /// <summary>
    /// The flag is typed by YesNoType rather than string, so only YesNoType values can be assigned.
    /// </summary>
    YesNoType U_CrossCtmn { get; set; }
    #endregion
  }
}
