using System.Globalization;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    /// <summary>
    /// Loads the scenario of a run with who ran it, where and on which versions, stamped with the
    /// company's date and time of the run; a run from a package replays the stored one.
    /// </summary>
    public class ScenarioDataLoader : BaseLoader<ScenarioData>
    {
        public ScenarioDataLoader(MRPManager manager) : base(manager)
        {
        }

        public override string DocType => typeof(IScenario).Name;

        public override LoaderCachedData<ScenarioData> LoadData(IScenario configuration)
        {
            var company = ConnectionHolder.GetCompany(configuration.Token);
            var apiVersion = typeof(ScenarioDataLoader).Assembly.GetName().Version;
            var data = new ScenarioData
            {
                Scenario = configuration,
                SAPUser = company.UserName,
                SapDB = company.CompanyDB,
                SapVersion = company.Version.ToString(CultureInfo.InvariantCulture),
                PFVersion = ProcessForceVersionSettings.DatabaseSetup.AddonVersion,
                PFDbVersion = ProcessForceVersionSettings.DatabaseSetup.DatabaseVersion.ToString(CultureInfo.InvariantCulture),
                PFApiVersion = apiVersion.ToString(),
                PFBuild = apiVersion.Build.ToString(CultureInfo.InvariantCulture),
                DatabaseType = ConnectionHolder.DbType.ToString(),
                ExecutionDateTime = ConnectionHolder.GetCompanyDateTime(configuration.Token)
            };
            return new LoaderCachedData<ScenarioData>(DocType) { Value = data };
        }

        public override ScenarioData Transform(IScenario configuration, LoaderCachedData<ScenarioData> cache)
        {
            return cache.Value;
        }
    }
}
