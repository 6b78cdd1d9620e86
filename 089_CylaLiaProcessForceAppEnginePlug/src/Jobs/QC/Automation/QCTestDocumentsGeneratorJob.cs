/*
 * Generates QC test documents automatically when an event-bus message arrives for a document type
 * the generator supports. The message's content type is checked against the generator's supported
 * list before the body is parsed. The body's document entry and the content type then go together
 * to the company's generation call. Its result, a success flag plus errors and warnings, becomes
 * one log line whose level follows the success flag. Any exception is logged and rethrown.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Generators;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.QC.Automation
{
    /// <summary>
    /// ContentType "*" subscribes this job to messages of every content type, so the supported-type
    /// check in Call is what narrows the work.
    /// </summary>
    [EventBusJob(JobId = "QCTestDocumentsGeneratorJob", Description = "Job generating QC Test documents", ContentType = "*", ActionType = "A", Publisher = "AppEngine", PublisherApp = "SAPB1", EventType = "SAPB1Object")]
    public class QCTestDocumentsGeneratorJob : EventBusSecureJob
    {
        public QCTestDocumentsGeneratorJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }
        public override void Call()
        {
            var log = Container.GetInstance<NLog.Logger>();

            try
            {
                List<string> supportedContentTypes = QCTestDocumentsGenerator.SupportedAutoCreateTestDocumentsTypes;
                string contentType = Message.ContentType;
                // Unsupported types return before the body is deserialized, so their bodies are
                // never parsed.
                if (!supportedContentTypes.Contains(contentType)) return;
                dynamic document = JsonConvert.DeserializeObject(Message.Body);
                int? docEntry = document.DocEntry;
                // An absent entry and a zero or negative value both end the job quietly, before
                // the company is fetched.
                if (!docEntry.HasValue || docEntry <= 0) return;
                var company = Session.GetCompany<API.IProcessForceCompany>();
                if (!(company is null))
                {
                    // The call takes the content type as well as the entry, so one job serves
                    // every supported type.
                    Core.Exceptions.Result qcTestDocumentsGenerationResult = company.GenerateAutoQCTestDocuments(contentType, docEntry.Value);
                    string resultExtendedMessage = "";
                    foreach (Core.Exceptions.Error error in qcTestDocumentsGenerationResult.Errors)
                    {
                        string errorMessage = error.IsWarning ? "Message" : "Error";
                        resultExtendedMessage += $"{Environment.NewLine} {errorMessage}: {error.Message}";
                    }
                    string resultmessage = qcTestDocumentsGenerationResult.Success ? "OK" : "Error";
                    string resultLogMessage = $"{nameof(QCTestDocumentsGeneratorJob)} -> Generate QCTest Documents for DocumentType: {contentType}, DocEntry: {docEntry}, Result: {resultmessage} {resultExtendedMessage}";
                    // Warnings alone do not raise the log level; only the success flag chooses
                    // between info and error.
                    if (qcTestDocumentsGenerationResult.Success)
                        log.Info(resultLogMessage);
                    else
                        log.Error(resultLogMessage);
                }
            }
            catch (System.Exception ex)
            {
                log.Error($"{nameof(QCTestDocumentsGeneratorJob)} -> " + ex.ToString());
                // The exception is rethrown after logging so the job runner records the failure
                // too.
                throw;
            }
        }
    }
}
