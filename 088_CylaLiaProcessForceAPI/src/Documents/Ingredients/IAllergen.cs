/*
 * Declares the allergen master data bean on table @CT_PF_OALG. It has identity and audit fields,
 * version stamps, and a required code with a name and remarks.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [AppEngineUDOBean(
        Ignore = false,
        ObjectType = "Allergen",
        ObjectCode = "CT_PF_Allergen",
        TableName = "@CT_PF_OALG",
        UDOVersion = "UDO_10")]
    public interface IAllergen : IUDOBean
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
        /// DataSource carries no ignore attribute here, unlike the four timestamp properties above
        /// it.
        /// </summary>
        string DataSource {get;}
        string U_PFVersion {get;set;}
        string U_PFDBVersion {get;set;}
        /// <summary>
        /// U_Code is the only property marked Required, while Code stays the master key.
        /// </summary>
        [AppEnginePropertyAttribute(Required = true)]
        string U_Code {get;set;}
        string U_Name {get;set;}
        string U_Remarks {get;set;}

        /// <summary>
        /// Takes a code string and returns an int rather than a bool or a bean.
        /// </summary>
        int GetByAlgCode(string code);
    }
}
