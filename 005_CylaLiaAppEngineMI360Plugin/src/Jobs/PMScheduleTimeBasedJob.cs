/*
 * A recurring job that asks the session's ProcessForce company to generate scheduled maintenance
 * orders, without checking for an active meter or condition. A static dictionary keyed by company
 * database name marks runs in progress. A call that finds its database flagged as running exits at
 * once, so runs for the same database do not overlap. The finally block clears the flag only when
 * this call set it. Results and exceptions are logged the same way as in the meter-based job.
 */
using System;
using System.Collections.Concurrent;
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
    [RecurringJob(JobId = "PMScheduleTimeBasedJob", CronExpression = "*/10 * * * * *", Description = "Generator of Maintenance Order documents from PMSchedule")]
    public class PMScheduleTimeBasedJob : SecureJob
    {
        /// <summary>
        /// This counter is shared across instances and numbers each call in the logs.
        /// </summary>
        static int counter = 0;
        /// <summary>
        /// A key maps to true while a run for that database is in progress and to false afterwards.
        /// Keys are never removed.
        /// </summary>
        static ConcurrentDictionary<string, bool> RunningJobs = new ConcurrentDictionary<string, bool>();

        public PMScheduleTimeBasedJob(Session session,
            IContainer container
            )
            : base(session, container)
        {
        }

        public override void Call()
        {
            var logger = Container.GetInstance<Logger>();
            var alreadyRunning = false;
            // ownsRun separates a call that set the flag from one that exited early or failed
            // before setting it. Without it, the finally block could clear the flag of another run
            // that is still active.
            var ownsRun = false;
            var dbName = "";
            try
            {
                counter++;
                logger.Trace($"{counter:0000} PMScheduleTimeBasedJob Trace -> Starting.");
                Console.WriteLine($"{counter:0000} {DateTime.Now:yyyy-MM-dd HH:mm:ss:fff} PMScheduleTimeBasedJob Trace -> Starting.");
                var company = Session.GetCompany<IProcessForceCompany>();
                dbName = company.SapCompany.CompanyDB;
                alreadyRunning = false;
                // Example: a call for database X sets X to true, a second call for X then exits
                // here, and the first call's finally resets X to false so the next call can run.
                if (RunningJobs.TryGetValue(dbName, out alreadyRunning))
                {
                    if (alreadyRunning == true)
                    {
                        logger.Trace($"{counter:0000} PMScheduleTimeBasedJob Trace -> Was already running. -Exiting");
                        Console.WriteLine($"{counter:0000} {DateTime.Now:yyyy-MM-dd HH:mm:ss:fff} PMScheduleTimeBasedJob Trace -> Was already running. -Exiting");
                        return;
                    }
                }
                alreadyRunning = true;
                // AddOrUpdate stores true whether or not the key already existed.
                RunningJobs.AddOrUpdate(dbName, alreadyRunning, (key, oldValue) => alreadyRunning);
                ownsRun = true;

                // These flag values are the opposite of the meter-based job's: schedule is true
                // and the meter or condition check is off.
                bool schedule = true;
                bool checkForActiveMeterOrCondition = false;
                var result = company.GenerateScheduledMaintainanceOrders(schedule, checkForActiveMeterOrCondition, ConnectionHolder.GetCompanyDateTime(Session.Token));
                string errorStrings = "";
                foreach (Error error in result.Errors)
                {
                    var messageType = error.IsWarning ? "Warning" : "Error";
                    errorStrings += $"{Environment.NewLine} {messageType}: {error.Message}";
                }
                string resultStatus = result.Success ? "OK" : "Error";
                var consoleMessage = $"{counter:0000} PMScheduleTimeBasedJob Trace -> Generate Maintenance Order Documents, Result: {resultStatus} {errorStrings}";
                if (result.Success) logger.Info(consoleMessage);
                else logger.Error(consoleMessage);
                Console.WriteLine($"{counter:0000} {DateTime.Now:yyyy-MM-dd HH:mm:ss:fff} PMScheduleTimeBasedJob -> Generate Maintenance Order Documents, Result: {resultStatus} {errorStrings}");
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"{counter:0000} PMScheduleTimeBasedJob Error -> Generate Maintenance Order Documents fail:{ex.Message}");
                Console.WriteLine($"{counter:0000} {DateTime.Now:yyyy-MM-dd HH:mm:ss:fff} PMScheduleTimeBasedJob -> Generate Maintenance Order Documents fail:{ex.Message}");
                // The exception is rethrown after logging, and the finally block still releases
                // the flag.
                throw;
            }
            finally
            {
                // An early return, or a failure before the flag was set, leaves the dictionary
                // untouched.
                if (ownsRun)
                {
                    alreadyRunning = false;
                    // The flag is set to false rather than removed, so the database key stays in
                    // the dictionary.
                    RunningJobs.AddOrUpdate(dbName, alreadyRunning, (key, oldValue) => alreadyRunning);
                }
            }
        }
    }
}
