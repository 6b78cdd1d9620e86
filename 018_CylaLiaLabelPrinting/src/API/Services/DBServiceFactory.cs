/*
 * Picks a data mapper for the label-printing database from a comma-separated descriptor and keeps
 * the most recently built service in a field. GetService reads the first token, wraps the matching
 * mapper in a new BaseDBService, stores it and returns it, and GetDefaultService feeds it the
 * profile's DbType. GetWebApiService and GetCurrentService both read that stored service, so they
 * see nothing until one of the two builders has run.
 */
using System;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Services.Mappers.Adapter;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;
using CylaLia.LabelPrinting.Core.Services.Mappers.SAP;

namespace CylaLia.LabelPrinting.API.Services
{
    public class DBServiceFactory : SingletonBaseClass<DBServiceFactory>
    {
        /// <summary>
        /// Last service built by this instance. Every assignment stores a BaseDBService, and the
        /// cast in GetWebApiService relies on that.
        /// </summary>
        private IDbService dbService;
        public IDbService GetService(string parameters)
        {
            BaseDBService service = new BaseDBService();
            // The first token is matched exactly and case-sensitively, so "hana" or " SQL" falls
            // through to the exception below.
            string[] arguments = parameters.Split(',');
            if (arguments[0] == "HANA")
            {
                service.AssignTransformer(new RawOdbcDataMapper(SingletonBaseClass<CurrentProfile>.Instance.DA.DBConnectionString));
                dbService = service;
                PrintingServiceLog.Instance.Logger.Info("Creating HANA connection");
                return dbService;
            }
            if (arguments[0] == "SQL")
            {
                service.AssignTransformer(new SqlAdapterDataMapper(SingletonBaseClass<CurrentProfile>.Instance.DA.DBConnectionString));
                dbService = service;
                PrintingServiceLog.Instance.Logger.Info("Creating SQL connection");
                return dbService;
            }
            if (arguments[0] == "SAP")
            {
                // SAP needs two more tokens after the type. A descriptor of just "SAP" makes
                // arguments[1] throw IndexOutOfRangeException before any service is stored.
                service.AssignTransformer(new SAPDataMapper(new SapDbConnection(SingletonBaseClass<CurrentProfile>.Instance.DA.DBName), arguments[1], arguments[2]));
                dbService = service;
                PrintingServiceLog.Instance.Logger.Info("Creating SAP connection");
                return dbService;
            }
            else {
                PrintingServiceLog.Instance.Logger.Info("Couldn create a connection");
                throw new NoInterfaceException($"No interface was found for the folowwing parameters: {parameters}");
            }
        }
        public IDbService GetDefaultService()
        {
            // If GetService then throws, this bare service with no mapper assigned stays as the
            // current one.
            dbService = new BaseDBService();
            string type = SingletonBaseClass<CurrentProfile>.Instance.DbType;
            return GetService(type);
        }
        public WebApiService GetWebApiService()
        {
            // A Web API service on the mapper of the last service created; null when no service
            // has been created yet.
            if (dbService == null)
                return null;
            WebApiService service = new WebApiService();
            service.AssignTransformer(((BaseDBService)dbService).Transformer);
            return service;
        }
        public IDbService GetCurrentService()
        {
            return dbService;
        }
    }
}
