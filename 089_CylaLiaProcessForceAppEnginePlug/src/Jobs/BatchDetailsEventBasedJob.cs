/*
 * Handles an event-bus message about a newly added SAP B1 batch by creating its additional batch
 * details, then copying the batch's user signature onto the new detail rows. Call reads
 * Value.AbsEntry from the JSON body and asks a query whether details are needed for that batch. If
 * they are, it runs the generator. Only when the generator succeeds does UpdatechangeLog run its
 * two UPDATE statements, because their joins can match only rows that already exist. Generator
 * errors are written to the log one by one, and the job returns normally either way.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.Queries;
using NLog;
using Newtonsoft.Json;
using StructureMap;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs
{

    [EventBusJob(JobId = "AdditionalBatchDetailsCreatorEB"
        , Description = "Creates Additional Batch Details when Batch is created in system"
        , ContentType = "10000044"
        , ActionType = "A"
        , Publisher = "AppEngine"
        , PublisherApp = "SAPB1"
        , EventType = "SAPB1Object")]
    public class BatchDetailsEventBasedJob : CylaLia.AppEngine.Base.Infrastructure.Jobs.EventBusSecureJob
    {
        private const string CreatedBy = @"update t0  Set ""UserSign"" =t1.""UserSign"" from 
       ""@CT_PF_OABT"" t0
           inner join ""OBTN"" t1 on t1.""ItemCode""=t0.""U_ItemCode"" and t1.""SysNumber""=t0.""U_SysNumber""
       where t1.""AbsEntry""=@AbsEntry
       ";

        private const string CreatedByLog = @"update t0  Set ""UserSign"" =t1.""UserSign"" from 
       ""@CT_PF_AABT"" t0
           inner join ""OBTN"" t1 on t1.""ItemCode""=t0.""U_ItemCode"" and t1.""SysNumber""=t0.""U_SysNumber""
       where t1.""AbsEntry""=@AbsEntry and t0.""LogInst""=1
       ";

        private Logger _logger;

        public BatchDetailsEventBasedJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }

        public override void Call()
        {
            _logger = Container.GetInstance<Logger>();

            dynamic body = JsonConvert.DeserializeObject(Message.Body);
            IProcessForceCompany pfCompany = Session.GetCompany<IProcessForceCompany>();
            int absEntry = 0;

            // AbsEntry is cast to string before parsing, so a value such as "12a" or an empty
            // string makes the job return without any log entry.
            if (!int.TryParse((string)body.Value.AbsEntry, out absEntry))
                return;

            // Returns silently when the query reports that no details must be created for this
            // batch.
            if (!Query.PickAndPackQueries.AdditionalBatchDetailsMmustBeCreated(Session.Token, absEntry))
                return;

            Result r = AdditionalBatchDetailsGenerator.GenerateAdditionalBatchEntry(Session.Token, absEntry);

            if (r.Success)
            {
                // Runs only after a successful generation, since both UPDATEs inner-join to the
                // detail rows the generator has just written.
                UpdatechangeLog(absEntry);
                _logger.Info($"Additional Batch Details Created AbsEntry:{absEntry}");
            }
            else
            {
                // A failed generation is only logged here; no exception leaves Call.
                foreach (Error error in r.Errors)
                {
                    _logger.Error(error.Message);
                }
            }
        }

        /// <summary>
        /// Both statements share one QueryManager. The AbsEntry parameter is added once, before the
        /// first run, and CommandText is then swapped for the log-table statement.
        /// </summary>
        private void UpdatechangeLog(int absEntry)
        {
            QueryManager qm = new QueryManager();

            qm.CommandText = CreatedBy;
            qm.AddParameter("AbsEntry", absEntry);
            // The returned object is disposed straight away, because only the UPDATE's effect is
            // needed.
            using (var rc = qm.Execute(Session.Token))
            { }


            qm.CommandText = CreatedByLog;
            using (var rs = qm.Execute(Session.Token))
            { }
        }

    }
}
