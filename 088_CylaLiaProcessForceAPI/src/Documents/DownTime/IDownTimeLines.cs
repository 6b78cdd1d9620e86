/*
 * Declares a downtime reason line, a UDO child bean that enumerates its own type and carries a
 * reason code, type and remarks, all writable.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.DownTime
{
    [AppEngineUDOChildBean()]
    public interface IDownTimeLines : IUDOChildBean, IEnumerable<IDownTimeLines>
    {      
        string U_ReasonCode {get;set;}
        string U_Remarks {get;set;}        
        string U_Type {get;set;}
    }
}
