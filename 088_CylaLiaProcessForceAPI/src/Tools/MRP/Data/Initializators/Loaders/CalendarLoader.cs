/*
 * Loads a company calendar for an MRP scenario into a cache entry, then returns that cached
 * calendar unchanged when transforming.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.Scheduling.Callendars;
using NLog;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    internal class CalendarLoader : BaseLoader<BaseCallendar>
    {
        public override string DocType => "Calendar";

        public CalendarLoader(MRPManager manager)
            : base(manager)
        {
        }

        #region LoadData

        public override LoaderCachedData<BaseCallendar> LoadData(IScenario configuration)
        {
            return new LoaderCachedData<BaseCallendar>(DocType)
            {
                Value = GetCompanyCallendar(configuration.Token)
            };
        }

        public BaseCallendar GetCompanyCallendar(string Token)
        {
            var code = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "HldCode");
            // A null or empty code falls back to a calendar built without token or code and with
            // IgnoreWeekend set; any other code builds the calendar from the token and that code.
            if (string.IsNullOrEmpty(code))
                return new CompanyCallendar { IgnoreWeekend = true };

            return new CompanyCallendar(Token, code);
        }

        #endregion LoadData

        #region Transform

        /// <summary>
        /// Returns the calendar that LoadData stored, with no further change for the scenario.
        /// </summary>
        public override BaseCallendar Transform(IScenario configuration, LoaderCachedData<BaseCallendar> cache)
        {
            return cache.Value;
        }

        #endregion Transform
    }
}
