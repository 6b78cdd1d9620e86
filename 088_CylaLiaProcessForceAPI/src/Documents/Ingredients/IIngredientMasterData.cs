/*
 * Declares the ingredient master data bean on table @CT_PF_OIMD. It holds a required code with an
 * alternate code, description, category, unit and remarks. It also has child collections for
 * allergens, classifications, certificates and specifications, plus a read-only link to its
 * category bean.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [AppEngineUDOBean(
        Ignore = false,
        ObjectType = "IngredientMasterData",
        ObjectCode = "CT_PF_IngredientMD",
        TableName = "@CT_PF_OIMD",
        UDOVersion = "UDO_10")]
    public interface IIngredientMasterData : IUDOBean
    {
        [AppEnginePropertyAttribute(IsMasterKey =true)]
        string Code {get;}
        string Name {get;}
        int DocEntry {get;}
        string Canceled {get;}
        string Object {get;}
        int LogInst {get;}
        int UserSign {get;}
        string Transfered {get;}
        [AppEnginePropertyIgnore()]
        DateTime CreateDate {get;}
        [AppEnginePropertyIgnore()]
        DateTime CreateTime {get;}
        [AppEnginePropertyIgnore()]
        DateTime UpdateDate {get;}
        [AppEnginePropertyIgnore()]
        DateTime UpdateTime {get;}
        string DataSource {get;}
        string U_PFVersion {get;set;}
        string U_PFDBVersion {get;set;}
        [AppEnginePropertyAttribute(Required = true)]
        string U_Code {get;set;}
        string U_AltCode {get;set;}
        string U_Desc {get;set;}
        /// <summary>
        /// U_Category is a plain string; the IngredientCategory property below gives a typed
        /// IIngredientCategory view and has only a getter.
        /// </summary>
        string U_Category {get;set;}
        string U_UoM {get;set;}
        string U_Remarks {get;set;}
        /// <summary>
        /// Allergens, Classifications, Certificates and Specifications all have setters, unlike the
        /// get-only child collections on IDownTime and IDraftDocumentAuthorization.
        /// </summary>
        IIngredientAllergens Allergens {get;set;}

        /// <summary>
        /// Takes an ingredient code and returns an int, in the same GetBy pattern as the other
        /// ingredient beans.
        /// </summary>
        int GetByIgdCode(string code);

        IIngredientCategory IngredientCategory {get;}

        IIngredientClassifications Classifications {get;set;}

        IIngredientCertificates Certificates {get;set;}

        IIngredientSpecifications Specifications {get;set;}
    }
}
