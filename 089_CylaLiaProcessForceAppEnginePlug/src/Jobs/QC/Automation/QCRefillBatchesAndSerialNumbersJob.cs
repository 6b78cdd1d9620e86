/*
 * Handles an event-bus message by reading a document entry from its JSON body and asking the
 * ProcessForce company object to refill missing batches and serial numbers for it. The company
 * returns a result with a success flag and a list of errors and warnings. The job flattens that
 * result into one log line, written at info level on success and at error level otherwise.
 * Exceptions are logged and rethrown to the job runner.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StructureMap;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.QC.Automation
{
    [EventBusJob(JobId = "QCRefillBatchesAndSerialNumbersJob", Description = "Job refills batches and serial numbers in QC Test documents", ContentType = "59", ActionType = "A")]
    public class QCRefillBatchesAndSerialNumbersJob : EventBusSecureJob
    {
        public QCRefillBatchesAndSerialNumbersJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }
        public override void Call()
        {
            var log = Container.GetInstance<NLog.Logger>();

            try
            {
                dynamic document = JsonConvert.DeserializeObject(Message.Body);
                int? docEntry = document.DocEntry;
                // An absent entry and a zero or negative value both end the job without logging or
                // calling the company.
                if (!docEntry.HasValue || docEntry <= 0) return;
                var company = Session.GetCompany<API.IProcessForceCompany>();
                // With no company in the session the job ends silently, with no log line.
                if (!(company is null))
                {
                    Core.Exceptions.Result qcTestDocumentsGenerationResult = company.RefillListOfMissingBatchesAndSerialNumbers(docEntry.Value);
                    string resultExtendedMessage = "";
                    // Each error adds a line such as " Error: text", or " Message: text" when it
                    // is flagged as a warning. One warning plus one error therefore gives two
                    // extra lines after the result word.
                    foreach (Core.Exceptions.Error error in qcTestDocumentsGenerationResult.Errors)
                    {
                        string errorMessage = error.IsWarning ? "Message" : "Error";
                        resultExtendedMessage += $"{Environment.NewLine} {errorMessage}: {error.Message}";
                    }
                    string resultmessage = qcTestDocumentsGenerationResult.Success ? "OK" : "Error";
                    string resultLogMessage = $"{nameof(QCRefillBatchesAndSerialNumbersJob)} -> Filling Batches and Serial Numbers to QCTest Documents from Goods Receipt: DocEntry: {docEntry}, Result: {resultmessage} {resultExtendedMessage}";
                    if (qcTestDocumentsGenerationResult.Success)
                        log.Info(resultLogMessage);
                    else
                        log.Error(resultLogMessage);
                }
            }
            catch (System.Exception ex)
            {
                log.Error($"{nameof(QCRefillBatchesAndSerialNumbersJob)} -> " + ex.ToString());
                // throw; rethrows after logging and keeps the original stack trace, so the job
                // runner still sees the failure.
                throw;
            }
        }
    }
}
