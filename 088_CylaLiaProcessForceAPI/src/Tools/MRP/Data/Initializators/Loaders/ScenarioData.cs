/*
 * Plain container pairing a scenario with user, database, build and version strings and an
 * execution timestamp. Every member is a public auto-property with no validation.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class ScenarioData
    {
        public IScenario Scenario { get; set; }
        public string SAPUser { get; set; }
        public string SapDB { get; set; }
        public string PFBuild { get; set; }
        public string PFVersion { get; set; }
        public string PFDbVersion { get; set; }
        public string PFApiVersion { get; set; }
        public string SapVersion { get; set; }
        public string DatabaseType { get; set; }
        public DateTime ExecutionDateTime { get; set; }
    }
}
