/*
 * Declares the ingredient category bean on table @CT_PF_OIGC, with identity and audit fields,
 * version stamps, a required code, a name and remarks. The interface is partial, so other
 * declarations may add members.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [AppEngineUDOBean(
        Ignore = false,
        ObjectType = "IngredientCategory",
        ObjectCode = "CT_PF_IdgCategory",
        TableName = "@CT_PF_OIGC",
        UDOVersion = "UDO_10")]
    public partial interface IIngredientCategory : IUDOBean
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
        /// <summary>
        /// DataSource has no ignore attribute here, unlike the timestamps above.
        /// </summary>
        string DataSource {get;}
        string U_PFVersion {get;set;}
        string U_PFDBVersion {get;set;}
        [AppEnginePropertyAttribute(Required = true)]
        string U_Code {get;set;}
        string U_Name {get;set;}
        string U_Remarks {get;set;}

        /// <summary>
        /// Looks up by a category code and returns an int. IIngredientMasterData exposes this
        /// interface through its IngredientCategory property.
        /// </summary>
        int GetByCatCode(string code);
    }
}
