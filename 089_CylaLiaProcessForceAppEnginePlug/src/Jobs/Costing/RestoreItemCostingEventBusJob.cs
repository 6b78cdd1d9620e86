/*
 * Re-synchronizes item costing when event-bus messages arrive. Call accepts only the content and
 * action type pairs listed in contentAndActionTypes and takes the item code from the JSON body. It
 * then either restores costing (content type "64") or synchronizes one item, and logs the outcome
 * with its errors and warnings. Nothing happens when the session has no ProcessForce company.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.Core2.DI.Database;
using CylaLia.ProcessForce.API;
using Newtonsoft.Json;
using NLog;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Costing
{
    [EventBusJob(JobId = "RestoreItemCostingEventBusJob", Description = "Job Synchronizes the data for all cost categories", ContentType = "*", ActionType = "*")]
    public class RestoreItemCostingEventBusJob : EventBusSecureJob
    {
        private readonly Logger log;
        /// <summary>
        /// Maps each accepted content type to the action codes it reacts to. The attribute
        /// subscribes to every type ("*"), so this table does the filtering in Call.
        /// </summary>
        private readonly Dictionary<string, List<string>> contentAndActionTypes;
        public RestoreItemCostingEventBusJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
            log = this.Container.GetInstance<Logger>();
            contentAndActionTypes = new Dictionary<string, List<string>> {
            {"CT_PF_ItemDetails", new List<string> { "A", "U" } },
            {"4", new List<string> { "U" } },
            {"64", new List<string> { "A", "U", "D" } }
            };
        }

        public override void Call()
        {
            string contentType = Message.ContentType;
            string actionType = Message.ActionType;

            // For example, content type "4" with action "A" is not listed, so the message is
            // ignored without logging.
            if (contentAndActionTypes.ContainsKey(contentType) && contentAndActionTypes[contentType].Contains(actionType))
            {
                IProcessForceCompany c = this.Session.GetCompany<IProcessForceCompany>();
                if (c != null)
                {
                    dynamic e2 = JsonConvert.DeserializeObject(Message.Body);
                    string itemCode = "";

                    switch (contentType)
                    {
                        case "CT_PF_ItemDetails":
                            // For item details, the item code is queried from @CT_PF_OIDT (column
                            // U_ItemCode, matched on Code) using the body's Code value.
                            itemCode = QueryManager.ExecuteSimpleQuery<string>(base.Session.Token, "@CT_PF_OIDT", "U_ItemCode", "Code", e2.Code.Value);
                            break;
                        case "4":
                            itemCode = e2.ItemCode.Value;
                            break;
                        case "64":
                            // Updates of type "64" are skipped when OADM's AutoITW value is "Y",
                            // compared case-insensitively; adds and deletes go on to restore.
                            if (actionType == "U" && QueryManager.ExecuteSimpleQuery<string>(base.Session.Token, "OADM", "AutoITW").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                            {
                                return;
                            }
                            break;
                    }

                    // Type "64" calls RestoreItemCosting and leaves itemCode empty in the log; the
                    // other types synchronize only the found item.
                    var result = contentType == "64" ? c.RestoreItemCosting(base.Session.Token) : c.SynchronizeItemCosting(base.Session.Token, itemCode, "", "", "");

                    String errorsDescription = "";
                    // Each error adds a new line tagged "Message" for warnings or "Error"
                    // otherwise.
                    foreach (CylaLia.Core.Exceptions.Error error in result.Errors)
                    {
                        string errorType = error.IsWarning ? "Message" : "Error";
                        errorsDescription += Environment.NewLine + " " + errorType + ": " + error.Message;
                    }
                    string resultString = result.Success ? "OK" : "Error";

                    string description = $"RestoreItemCostingEventBusJob -> Synchronize the data for all cost categories, Result: {resultString} {errorsDescription} {Environment.NewLine} ContentType {contentType}, ActionType {actionType}, ItemCode {itemCode}";

                    // The log level follows result.Success, not whether any errors were listed.
                    if (result.Success)
                        log.Info(description);
                    else
                        log.Error(description);
                }
            }
        }
    }
}
