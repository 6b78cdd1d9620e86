/*
 * Updates the standard price in item costing for the revaluation document named by DocEntry when
 * add and update events arrive for SAP Business One object type 162. Call filters on action and
 * reads DocEntry from the JSON body. It then loads that document through the DI API so it can skip
 * ones flagged U_CreatedByPF = "Y", calls the ProcessForce company and logs the outcome.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.ProcessForce.API;
using Newtonsoft.Json;
using NLog;
using SAPbobsCOM;
using StructureMap;
using System;
using System.Linq;
using Message = CylaLia.AppEngine.EventBus.Message;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Costing
{
    /// <summary>
    /// Subscribes only to content type "162" from the SAPB1 publisher app. All action types arrive
    /// here and are narrowed in Call.
    /// </summary>
    [EventBusJob(JobId = "UpdateStandardPriceInItemCostingAfterInventoryRevaluationJob", Description = "Job updates Standard Price In Item Costing after Inventory Revaluation", ContentType = "162", ActionType = "*", Publisher = "AppEngine", PublisherApp = "SAPB1", EventType = "SAPB1Object")]
    public class UpdateStandardPriceInItemCostingAfterInventoryRevaluationJob : EventBusSecureJob
    {
        public UpdateStandardPriceInItemCostingAfterInventoryRevaluationJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }

        public override void Call()
        {
            Logger log = this.Container.GetInstance<Logger>();

            // Deletes and any other actions return before the body is parsed.
            if (!new string[] { "A", "U" }.Contains(Message.ActionType))
            {
                return;
            }

            dynamic dynamicMessage = JsonConvert.DeserializeObject(Message.Body);
            // A missing or non-positive DocEntry, such as null or 0, ends the job without logging.
            int? docEntry = dynamicMessage.DocEntry;
            if (!docEntry.HasValue || docEntry <= 0)
            {
                return;
            }

            IProcessForceCompany c = this.Session.GetCompany<IProcessForceCompany>();
            if (c != null)
            {
                MaterialRevaluation materialRevaluation = (MaterialRevaluation)c.SapCompany.GetBusinessObject(BoObjectTypes.oMaterialRevaluation);
                materialRevaluation.GetByKey(docEntry.Value);
                // Revaluations flagged with U_CreatedByPF = "Y" are skipped without logging.
                if (materialRevaluation.UserFields.Fields.Item("U_CreatedByPF").Value == "Y")
                {
                    return;
                }

                var result = c.UpdateStandardPriceInItemCostingAfterInventoryRevaluation(docEntry.Value, "");
                String errorsDescription = "";
                foreach (CylaLia.Core.Exceptions.Error error in result.Errors)
                {
                    string errorType = error.IsWarning ? "Message" : "Error";
                    errorsDescription += Environment.NewLine + " " + errorType + ": " + error.Message;
                }

                string resultString = result.Success ? "OK" : "Error";

                // The log line names the DocEntry and lists each warning or error on its own line.
                // It is logged as Info on success and as Error otherwise.
                string description = $"UpdateStandardPriceInItemCostingAfterInventoryRevaluationJob -> Update Standard Price In Item Costing After Inventory Revaluation DocEntry: {docEntry}, Result: {resultString} {errorsDescription}";

                if (result.Success)
                    log.Info(description);
                else
                    log.Error(description);
            }
        }
    }
}
