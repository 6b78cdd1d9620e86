/*
 * Declares the expiry date evaluation template bean on table @CT_PF_OEET, holding a template name,
 * remarks and template string keyed by Code.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;


namespace CylaLia.ProcessForce.API.Documents.ExpiryDateEvalTemplate
{
    [AppEngineUDOBean(
        Ignore = false,
        ObjectType ="ExpiryDateEvalTemplate",
        ObjectCode = "CT_PF_EvalTemplate",
        TableName = "@CT_PF_OEET")]
    public interface IExpiryDateEvalTemplate : IUDOBean
    {
        /// <summary>
        /// Unlike most beans here, the Code master key has a setter, so callers supply it.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey =true)]
        string Code {get; set;}
        string U_TemplateName {get; set;}
        string U_Remarks {get; set;}
        string U_Template {get; set;}
    }
}
