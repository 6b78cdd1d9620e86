/*
 * Event-bus job that copies a batch's new status into its ProcessForce additional batch details.
 * It reads a Code from the JSON message body and queries the stored and new statuses for it. Only
 * a real change opens a transaction, loads the record by key, maps the status letter, updates it
 * and commits. Failures inside the try blocks are logged and rolled back, not rethrown.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.Compatibility.Tools.Model;
using CylaLia.Compatibility.Tools.Queries;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using Newtonsoft.Json;
using NLog;
using StructureMap;


namespace CylaLia.Compatibility.Tools.Jobs
{
    [EventBusJob(JobId = "SynchronizeBatchStatus",
    JobName = "Serialization - Synchronize Batch Status",
    Description = "Job updates status in Master Batch Details with changes made in AppEngine Serialization plugin. " +
                  "Fired after Serialization Receipt document in WMS.",
    ContentType = "CT_PF_AdditonalBatch",
    ActionType = "A")]
    public class SynchronizeBatchStatus : EventBusSecureJob
    {
        private Logger _logger;
        public SynchronizeBatchStatus(Session session, IContainer container, Message message) : base(session, container, message)
        {
            _logger = container.GetInstance<Logger>();            
        }
        public override void Call()
        {

            // Message.Body must be JSON with a Code property; this runs before any try, so parse
            // errors reach the caller.
            dynamic body = JsonConvert.DeserializeObject(Message.Body);
            string code = body.Code.ToString();
            // An empty code ends the job with an error log and no database access.
            if (string.IsNullOrEmpty(code))
            {
                _logger.Error("Code is empty");
                return;
            }

            IProcessForceCompany pfcompany = Session.GetCompany<IProcessForceCompany>();
            try
            {
                CTQueries queries = new CTQueries();
                // Null means the query found no row; more than one row throws, and the outer catch
                // logs it.
                BatchStatusData batchStatusData = queries.GetBatchAndStatuses(Session.Token, code);

                if (batchStatusData == null)
                {
                    _logger.Error($"Batch data not found for Code {code}");
                    return;
                }

                _logger.Info($"Batch {code}, old status '{batchStatusData.OldStatus ?? string.Empty}', new status '{batchStatusData.NewStatus ?? string.Empty}'");
                                
                // Only a non-empty new status that differs from the stored one, ignoring case,
                // triggers a write; a null stored status counts as different.
                if (!string.IsNullOrEmpty(batchStatusData.NewStatus) && !string.Equals(batchStatusData.OldStatus, batchStatusData.NewStatus, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        // The transaction covers both the read and the update, so a failure at
                        // either step is rolled back.
                        pfcompany.StartTransaction();
                        IAdditionalBatchDetails abd = pfcompany.CreatePFObject(ObjectTypes.AdditionalBatchDetails);
                        // Any nonzero return counts as failure, and the object's error description
                        // becomes the exception message.
                        int result = abd.GetByKey(code);
                        if (result != 0)
                            throw new System.Exception(abd.ErrorDescription ?? "");
                        // Released is the default, so a letter other than R, A or L, for example
                        // "X", is written as Released.
                        CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus status = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus.Released;
                        switch(batchStatusData.NewStatus)
                        {
                            case "R":
                                status = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus.Released; break;
                            case "A":
                                status = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus.NotAccesible; break;
                            case "L":
                                status = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus.Locked; break;
                        }
                        abd.U_Status = status;
                        if (abd.Update() != 0)
                            throw new System.Exception(abd.ErrorDescription ?? "");
                        
                        pfcompany.EndTransaction(StopTransactionType.Commit);
                        _logger.Info($"Batch {code} updated with new status '{batchStatusData.NewStatus ?? string.Empty}'");
                    }
                    catch (System.Exception ex)
                    {
                        // Rollback runs only while a transaction is open, because StartTransaction
                        // itself may be what threw.
                        if (pfcompany.InTransaction) pfcompany.EndTransaction(StopTransactionType.Rollback);
                        _logger.Error(ex, $"Error during {nameof(SynchronizeBatchStatus)}");
                    }
                }
            }
            catch (System.Exception ex)
            {   
                // Catches failures outside the write, such as the multi-row query exception, so
                // the job logs them instead of throwing.
                _logger.Error(ex, $"Error during {nameof(SynchronizeBatchStatus)}");
            }
        }
    }
}
