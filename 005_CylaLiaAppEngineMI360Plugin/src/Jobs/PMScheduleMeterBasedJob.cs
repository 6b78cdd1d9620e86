/*
 * Runs on event bus update messages and triggers generation of maintenance orders. A message
 * passes only if its content type is a meter read or a maintenance order and its JSON body carries
 * a positive DocEntry. The job then asks the session's ProcessForce company to generate orders
 * without scheduling, checking for an active meter or condition. Warnings and errors from the
 * result are logged at Info or Error level and echoed to the console. Exceptions are logged and
 * rethrown.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.Core.Connection;
using NLog;
using CylaLia.AppEngine.MI360.Plugin.Api.Services;
using CylaLia.ProcessForce.API;
using System.Linq;
using Newtonsoft.Json;
using CylaLia.Core.Exceptions;
using StructureMap;

namespace CylaLia.AppEngine.MI360.Plugin.Jobs
{
    [EventBusJob(JobId = "PMScheduleMeterBasedJob", Description = "Generator of Maintenance Order documents from PMSchedule", ContentType = "*", ActionType = "U")]
    public class PMScheduleMeterBasedJob : EventBusSecureJob
    {
        /// <summary>
        /// This counter is static, so all job instances share it. It numbers each call in the log
        /// lines as four digits, for example 7 becomes "0007".
        /// </summary>
        static int counter;

        public PMScheduleMeterBasedJob(Session session,
            IContainer container,
            Message message
            )
            : base(session, container, message)
        {
        }

        public override void Call()
        {
            var logger = Container.GetInstance<Logger>();
            try
            {
                // The counter is incremented before filtering, so skipped messages also use up
                // numbers.
                counter++;
                var allowedTypes = new List<string>() { "CT_PF_MeterRead", "CT_PF_MainOrder" };
                string contentType = Message.ContentType;
                // Messages with any other content type end the call silently, with no log entry.
                if (!allowedTypes.Contains(contentType)) return;
                dynamic set = JsonConvert.DeserializeObject(Message.Body);
                // The body is read as dynamic JSON. A missing DocEntry becomes null here.
                int? docEntry = set.DocEntry;
                // A null, zero or negative DocEntry skips the run. DocEntry is not passed to the
                // generation call and only appears in the log.
                if (docEntry is null || (int)docEntry <= 0) return;
                var company = Session.GetCompany<IProcessForceCompany>();
                // If the session has no ProcessForce company, nothing is generated or logged.
                if (company != null)
                {
                    bool schedule = false;
                    bool checkForActiveMeterOrCondition = true;
                    var result = company.GenerateScheduledMaintainanceOrders(schedule, checkForActiveMeterOrCondition, ConnectionHolder.GetCompanyDateTime(Session.Token));
                    string errorStrings = "";
                    foreach (Error error in result.Errors)
                    {
                        var messageType = error.IsWarning ? "Warning" : "Error";
                        // Each warning or error is added on its own new line, labelled by its
                        // IsWarning flag.
                        errorStrings += $"{Environment.NewLine} {messageType}: {error.Message}";
                    }
                    string resultStatus = result.Success ? "OK" : "Error";
                    var consoleMessage = $"{counter:0000} PMScheduleMeterBasedJob Trace -> Generate Maintenance Order Documents for DocumentType: {contentType}, DocEntry: {docEntry}, Result: {resultStatus} {errorStrings}";
                    // The log level follows result.Success, even when the result also carries
                    // warnings.
                    if (result.Success) logger.Info(consoleMessage);
                    else logger.Error(consoleMessage);
                    Console.WriteLine($"{counter:0000} {DateTime.Now:yyyy-MM-dd HH:mm:ss:fff} PMScheduleMeterBasedJob Trace -> Generate Maintenance Order Documents for DocumentType: {contentType}, DocEntry: {docEntry}, Result: {resultStatus} {errorStrings}");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"{counter:0000} PMScheduleMeterBasedJob Errror -> Generate Maintenance Order Documents fail:{ex.Message}");
                Console.WriteLine($"{counter:0000} {DateTime.Now:yyyy-MM-dd HH:mm:ss:fff} PMScheduleMeterBasedJob Errror -> Generate Maintenance Order Documents fail:{ex.Message}");
                // The exception is rethrown so the job framework sees the failure after it has
                // been logged.
                throw;
            }
        }
    }
}
