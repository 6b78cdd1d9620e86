/*
 * Declares the row contract for the child table registered under object code CT_PF_IgdSpec. Each
 * row holds a U_BPCode, a specification number and date, a status with its own date, an attachment
 * and remarks, and the type is enumerable over itself.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IgdSpec")]
  public interface IIngredientSpecifications : IUDOChildBean, System.Collections.Generic.IEnumerable<IIngredientSpecifications>
  {
    [AppEnginePropertyIgnore()]
    string Code { get; }
    [AppEnginePropertyIgnore()]
    int LineId { get; }
    [AppEnginePropertyIgnore()]
    string Object { get; }
    [AppEnginePropertyIgnore()]
    int LogInst { get; }
    string U_BPCode { get; set; }
    string U_SpecNum { get; set; }
    System.DateTime U_SpecDate { get; set; }
    IngredientSpecificationStatus U_Status { get; set; }
    System.DateTime U_StatDate { get; set; }
    string U_Attachment { get; set; }
    string U_Remarks { get; set; }
    /// <summary>
    /// BPName has only a getter and no U_ prefix, unlike the settable U_ fields above.
    /// </summary>
    string BPName { get; }
  }
}
