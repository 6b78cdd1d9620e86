/*
 * Declares the ingredient daily value bean on table @CT_PF_OIDV, with identity and audit fields,
 * version stamps, a code, a name and remarks. The interface is both public and partial.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [AppEngineUDOBean(
        Ignore = false,
        ObjectType = "IngredientDailyValue",
        ObjectCode = "CT_PF_IgdDailyValue",
        TableName = "@CT_PF_OIDV",
        UDOVersion = "UDO_10")]
    public partial interface IIngredientDailyValueMasterData : IUDOBean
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
        [AppEnginePropertyIgnore()]
        string DataSource {get;}
        string U_PFVersion {get; set;}
        string U_PFDBVersion {get; set;}
        /// <summary>
        /// U_Code has no Required mark here, unlike the code fields of the other ingredient beans.
        /// </summary>
        string U_Code {get; set;}     
        string U_Name {get; set;}     
        string U_Remarks {get; set;}     

        /// <summary>
        /// Clone takes no arguments and returns void, so no copy is handed back through its
        /// signature.
        /// </summary>
        void Clone();
    }
}
