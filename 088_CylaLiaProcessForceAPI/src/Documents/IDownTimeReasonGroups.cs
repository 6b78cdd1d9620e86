/*
 * Declares the downtime reason group record for table @CT_PF_ODTRG. It exposes a settable Code
 * marked as master key and a settable Name, and it is IDisposable like the other root records.
 */
#region Using

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;

#endregion

namespace CylaLia.ProcessForce.API.Documents
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "DownTimeReasonGroup", ObjectCode = "CT_PF_DTReaonGroup", TableName = "@CT_PF_ODTRG")]
    public interface IDownTimeReasonGroups : IUDOBean, IDisposable
    {
        #region Fields

        [AppEnginePropertyAttribute(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }
        #endregion
    }
}
