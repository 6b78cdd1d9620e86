/*
 * Declares one certificate row of item ingredient data under object code CT_PF_IID5. Each row
 * holds a required U_BPCode, a certificate number and date, a status with its own date, an
 * attachment, remarks and a classification code.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_IID5")]
  public interface IItemIngredientDataCertificates : IUDOChildBean, System.Collections.Generic.IEnumerable<IItemIngredientDataCertificates>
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
    string U_BPCode { get; set; }
    string U_CertNum { get; set; }
    System.DateTime U_CertDate { get; set; }
    /// <summary>
    /// The field is typed by IngredientClasificationStatus, so the enum default 0 matches none of
    /// the named values 1 to 3.
    /// </summary>
    IngredientClasificationStatus U_Status { get; set; }
    System.DateTime U_StatDate { get; set; }
    string U_Attachment { get; set; }
    string U_Remarks { get; set; }
    string U_ClassCode { get; set; }
    #endregion
  }
}
