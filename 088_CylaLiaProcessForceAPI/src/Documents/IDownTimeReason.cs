/*
 * A downtime reason record, tagged through AppEngine attributes with object code
 * CT_PF_DTReasonCodes and table @CT_PF_ODTRS. Its ObjectType text matches
 * ObjectTypes.DownTimeReason (94). Code is the master key, U_ReasonGroup is Required, and
 * GroupName carries AppEnginePropertyIgnore.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents
{
    /// <summary>        
    /// Downtime reasons interface      
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "DownTimeReason", ObjectCode = "CT_PF_DTReasonCodes", TableName = "@CT_PF_ODTRS")]
    public interface IDownTimeReason : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        
        string Name { get; set; }

        [AppEngineProperty(Required = true)]
        string U_ReasonGroup { get; set; }
        
        string U_Remarks { get; set; }

        [AppEnginePropertyIgnore]
        string GroupName { get; set; }
    }
}
