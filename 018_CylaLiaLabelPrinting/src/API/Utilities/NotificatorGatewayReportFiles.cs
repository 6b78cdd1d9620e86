using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Reads the service configuration the report files are announced with: the API gateway and the web
    /// address (the external one when set).
    /// </summary>
    public class NotificatorGatewayReportFiles
    {
        private readonly IDbService dbService;

        public NotificatorGatewayReportFiles(IDbService dbService)
        {
            this.dbService = dbService;
        }

        public ConfigurationTR GetConfiguration()
        {
            return dbService.GetObject<ConfigurationTR>(new DbParameters());
        }

        public string GetWebAddressOrExt()
        {
            var config = GetConfiguration();
            return string.IsNullOrEmpty(config.WebExtArrd) ? config.WebArrd : config.WebExtArrd;
        }
    }
}
