/*
 * Declares a scrap reason record with the same settable reason group, remarks and group name as
 * IReworkReason, also without an AppEngineUDOBean attribute.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents
{
    public interface IScrapReasons:IUDOBean, IDisposable
    {
        string U_ReasonGroup { get; set; }
        string U_Remarks { get; set; }
        string GroupName { get; set; }
    }
}
