/*
 * Declares certificate rows on an ingredient, a child bean with object code CT_PF_IgdSpec that
 * enumerates its own type. Each row holds a partner code, certificate number and date, a status
 * with its own date, an attachment and remarks.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [AppEngineUDOChildBean(
        ObjectCode = "CT_PF_IgdSpec")]
    public interface IIngredientCertificates : IUDOChildBean, IEnumerable<IIngredientCertificates>
    {
        [AppEnginePropertyIgnore()]
        string Code {get;}
        [AppEnginePropertyIgnore()]
        int LineId {get;}
        [AppEnginePropertyIgnore()]
        string Object {get;}
        [AppEnginePropertyIgnore()]
        int LogInst {get;}
        string U_BPCode {get;set;}
        string U_CertNum {get;set;}
        DateTime U_CertDate {get;set;}
        IngredientClasificationStatus U_Status {get;set;}
        DateTime U_StatDate {get;set;}
        string U_Attachment {get;set;}
        string U_Remarks {get;set;}
        string U_ClassCode {get;set;}

        /// <summary>
        /// BusinessPartnerName has no U_ prefix and no setter, unlike the stored U_ fields, and
        /// sits beside U_BPCode.
        /// </summary>
        string BusinessPartnerName { get; }


    }
}
