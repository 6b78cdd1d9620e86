/*
 * Declares a draft document authorization record with a target document entry and type, an
 * authorization flag held as a string, and a child list of item codes. Unlike the attributed beans
 * here, it has no AppEngine bean attribute.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;


namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization
{
    public interface IDraftDocumentAuthorization : IUDOBean
    {
        string Code {get;}
        string Name {get;}
        int DocEntry {get;}
        string Canceled {get;}
        string Object {get;}
        int LogInst {get;}
        int UserSign {get;}
        string Transfered {get;}
        DateTime CreateDate {get;}
        DateTime CreateTime {get;}
        DateTime UpdateDate {get;}
        DateTime UpdateTime {get;}
        string DataSource {get;}
        int U_DocEntry {get;set;}
        int U_DocType {get;set;}
        string U_IsAuthorized {get;set;}

        IDraftDocumentAuthorizationItemCodes ItemCodes { get; }
    }
}
