/*
 * Runs a cleanup stored procedure on a connection opened with the session token, passing a minute
 * value through to the database.
 */
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.BT360Plugin.Common.Data;
using StructureMap;
using CylaLia.Core2.DI.Database;
using System.Data;
using NLog;
using DbType = CylaLia.AppEngine.BT360Plugin.Common.Data.DbType;

namespace CylaLia.AppEngine.BT360Plugin.Services
{
    public class CleanUpService : BaseSecureService, ICleanUpService
    {
        private readonly Logger _logger;
        public CleanUpService(Session session, IContainer container)
            : base(session, container)
        {
            _logger = container.GetInstance<Logger>();
        }

        /// <summary>
        /// Returns true whenever the call completes, because a database failure surfaces as an
        /// exception rather than false.
        /// </summary>
        public bool CleanUp(int minute)
        {
            // The using block closes the connection on both success and exception.
            using (var conn = DataLayer.GetConnection(Session.Token))
            {
                // The doubled quotes in the verbatim string keep literal double quotes around the
                // procedure name.
                var cmd = CommandFactory.CreateCommand(@"""CT_PF_BT360_CleanUp""", conn, _logger);

                cmd.CommandType = CommandType.StoredProcedure;

                // The minute argument is passed unchanged, with no range check here.
                cmd.AddParameter(@"_minute", DbType.Integer, minute, ParameterDirection.Input);

                cmd.ExecuteNonQuery();

                return true;
            }

        }
    }
}
