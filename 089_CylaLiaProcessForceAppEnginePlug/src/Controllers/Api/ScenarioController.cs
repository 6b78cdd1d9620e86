/*
 * Adds an endpoint to the scenario document controller that replays an MRP run from a posted debug
 * package, with no live connection. The handler swaps the static ConnectionHolder settings for a
 * no-connection test mode and loads the package's query data into collection state keyed by
 * Session.Token. It then runs the MRP manager on the package's scenario and returns the built
 * result. Two nested finally blocks undo the session state first and the connection settings last,
 * so both are reset whether the run succeeds or throws.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.Core.Connection;
using CylaLia.Core.Connection.Factory;
using static CylaLia.Core.CoreConfiguration;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Testing;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using System.Web.Http;
using CylaLia.BaseLayer.Connection.Transactions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ScenarioController : ProcessForceController<Scenario, IScenario, string>
    {
        /// <summary>
        /// The body arrives as an untyped object; only its ToString() text is passed to package
        /// deserialization.
        /// </summary>
        [HttpPost, Route("RunScenarioFromDebugFile")]
        public IHttpActionResult RunScenarioFromDebugFile([FromBody] object debugFile)
        {
            // The transaction invoker and the exception log names are reset on every call, before
            // any other step.
            TransactionManager.SetTransactionIvoker(new TransactionInvoker());
            ExceptaionHandler.LogName = "CylaLia";
            ExceptaionHandler.SourceName = "CylaLia ProcessForce";

            // Original values are captured outside the outer try so that its finally can always
            // put them back.
            var previousConnType = ConnectionHolder.connType;
            var previousCanUseDataLayer = ConnectionHolder.CanUseDataLayer;
            try
            {
            ConnectionHolder.connType = ConnectionConstans.UnitTestingNoConnectionType;
            ConnectionHolder.CanUseDataLayer = false;


            var cFactory = new UIDIConnectionFactory();
            try
            {
                // Any exception from creating the connection is swallowed, and the run goes on
                // regardless.
                cFactory.CreateConnection(ConnectionHolder.connType);
            }
            catch { }
            var MRPM = new MRPManager();
            var mrpPackage = Utils.MRPHelper.DeserializePackage(debugFile.ToString(),Session.Token, GetService<ISerializerHandler>());
            UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Enabled, Session.Token);

            // Whitespace is stripped from every query, so "SELECT a FROM b" is stored as
            // "SELECTaFROMb".
            foreach (var queryData in mrpPackage.QueriesData)
                queryData.Query = System.Text.RegularExpressions.Regex.Replace(queryData.Query, @"\s+", "");

            UnitTestingConstaints.SetData(Session.Token, mrpPackage.QueriesData);

            try
            {
                MRPM.LoadConfigurationFromPackage(mrpPackage);
                MRPM.isRunFromPackage = true;
                // The scenario is read from the cache entry keyed by the name IScenario; if that
                // entry is another type, as yields null and the member access throws into the
                // catch below.
                MRPM.RunMRP((mrpPackage.CachedData[typeof(IScenario).Name] as API.Tools.MRP.Data.LoaderCachedData<API.Tools.MRP.Data.Initializators.Loaders.ScenarioData>).Value.Scenario);
                var results = new API.Tools.MRP.Engine.ResultBuilder(MRPM).GetResult(Session.Token);
                return Ok(results);
            }
            catch (System.Exception ex)
            {
                // The failure message is recorded on the progress service; throw then rethrows the
                // original exception with its stack intact.
                MRPM.GetProgressService().SetFailure(ex.Message);
                throw;
            }
            finally
            {
                // Data collection is switched off and this token's data is cleared even when the
                // run has thrown.
                UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Disabled, Session.Token);
                UnitTestingConstaints.Clear(Session.Token);
            }
            }
            finally
            {
                ConnectionHolder.connType = previousConnType;
                ConnectionHolder.CanUseDataLayer = previousCanUseDataLayer;
            }

        }
        protected override string TableName => "@CT_PF_OSCE";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Scenario";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
