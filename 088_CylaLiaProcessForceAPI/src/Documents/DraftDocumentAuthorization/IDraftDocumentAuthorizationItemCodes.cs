/*
 * Declares one item code row of a draft document authorization, a child bean that enumerates its
 * own type; only U_ItemCode is writable.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;


namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization
{
    public interface IDraftDocumentAuthorizationItemCodes : IUDOChildBean, IEnumerable<IDraftDocumentAuthorizationItemCodes>
    {
        string Code {get;}
        int LineId {get;}
        string Object {get;}
        int LogInst {get;}
        string U_ItemCode {get;set;}
    }
}
