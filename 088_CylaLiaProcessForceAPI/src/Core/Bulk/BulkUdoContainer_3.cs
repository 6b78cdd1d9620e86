using System.Data.Common;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.Core.Helpers;
using CylaLia.ProcessForce.API.Core.Config;
using CylaLia.Core.DependencyInjection;
using CylaLia.Core.DI.Database.Bulk;
using CylaLia.ProcessForce.API.Mappers;
using NLog;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public partial class BulkUdoContainer<T> where T : IUDOBean
    {
        /// <summary>
        /// Shared by every closed generic type of this container.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }

}
