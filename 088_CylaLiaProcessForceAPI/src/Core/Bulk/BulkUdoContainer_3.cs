/*
 * Holds the static NLog logger that Process uses to record step timings and failures.
 */
using System.Data.Common;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.Core.DI.Database.Bulk;
using NLog;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public partial class BulkUdoContainer<T> where T : IUDOBean
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }

}
