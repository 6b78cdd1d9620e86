/*
 * Declares one specification row of item ingredient data under object code CT_PF_IID6. It uses the
 * same U_ field names as the CT_PF_IgdSpec row contract but has no BPName member.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IID6")]
  public interface IItemIngredientDataSpecifications : IUDOChildBean, System.Collections.Generic.IEnumerable<IItemIngredientDataSpecifications>
  {
    #region Basic Fields
    [AppEnginePropertyIgnore()]
    string Code { get; }
    int LineId { get; }
    [AppEnginePropertyIgnore()]
    string Object { get; }
    [AppEnginePropertyIgnore()]
    int LogInst { get; }
    #endregion
    #region Db Properties
    [AppEngineProperty(Required = true)]
    string U_BPCode { get; set; }
    string U_SpecNum { get; set; }
    System.DateTime U_SpecDate { get; set; }
    /// <summary>
    /// U_Status is a plain string here, so any text can be assigned, whereas the CT_PF_IgdSpec
    /// contract types it by IngredientSpecificationStatus.
    /// </summary>
    string U_Status { get; set; }
    System.DateTime U_StatDate { get; set; }
    string U_Attachment { get; set; }
    string U_Remarks { get; set; }
    #endregion
  }
}
