/*
 * Declares a rework reason record with a settable reason group, remarks and group name, and no
 * AppEngineUDOBean attribute.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents
{
    public interface IReworkReason:IUDOBean, IDisposable
    {
        string U_ReasonGroup { get; set; }
        string U_Remarks { get; set; }
        string GroupName { get; set; }
    }
}
