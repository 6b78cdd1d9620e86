/*
 * Keeps a manufacturing order's planned dates in line with its recommendation dates, and checks
 * dates, tasks and phantom items before the order is saved. UpdatePlannedDates copies one
 * recommendation date and time into both planned start and planned end, and reports whether any
 * planned field changed. The validators stop processing by throwing with a translated message.
 * UpdatePickOrdersAndPickReceiptsStatus2Closed closes the pick orders and pick receipts linked to
 * the order. Outside DI mode it first asks the user to confirm. ConvertDocStatus and
 * ConvertCurrentStatus map between two-letter status codes and ManufacturingOrderStatus.
 */
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core;
using System.Data;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        #region Private methods

        //Updates planned dates from recommendation dates
        [Log("detailed")]
        internal bool UpdatePlannedDates()
        {
            try
            {
                // Returns false without changing any planned field when
                // CheckIfUpdatedPlannedDatesIsNeeded says no update is needed.
                if (!CheckIfUpdatedPlannedDatesIsNeeded())
                {
                    return false;
                }
                // Becomes true as soon as any one of the four planned fields differs from its
                // source and is overwritten, so the result says whether anything changed, not just
                // whether the method ran.
                bool result = false;
                switch (U_SchedulingMtd)
                {
                    // Forward scheduling puts both planned start and planned end on the
                    // recommendation start. For example, a recommendation start of day D at 08:00
                    // gives a planned start and a planned end of D 08:00, whatever the
                    // recommendation end is.
                    case PF_MORSchedulingMthd.Forward:
                        if (U_RecommendationStartDate != U_PlannedStartDate)
                        {
                            U_PlannedStartDate = U_RecommendationStartDate;
                            result = true;
                        }

                        if (U_RecommendationStartDate != U_PlannedEndDate)
                        {
                            U_PlannedEndDate = U_RecommendationStartDate;
                            result = true;
                        }

                        if (U_RecommendationStartTime != U_PlannedStartTime)
                        {
                            U_PlannedStartTime = U_RecommendationStartTime;
                            result = true;
                        }

                        if (U_RecommendationStartTime != U_PlannedEndTime)
                        {
                            U_PlannedEndTime = U_RecommendationStartTime;
                            result = true;
                        }

                        break;
                    // Every other scheduling method, including an unset one, puts both planned
                    // start and planned end on the recommendation end date and time.
                    default:
                        if (U_RecommendationEndDate != U_PlannedStartDate)
                        {
                            U_PlannedStartDate = U_RecommendationEndDate;
                            result = true;
                        }

                        if (U_RecommendationEndDate != U_PlannedEndDate)
                        {
                            U_PlannedEndDate = U_RecommendationEndDate;
                            result = true;
                        }

                        if (U_RecommendationEndTime != U_PlannedStartTime)
                        {
                            U_PlannedStartTime = U_RecommendationEndTime;
                            result = true;
                        }

                        if (U_RecommendationEndTime != U_PlannedEndTime)
                        {
                            U_PlannedEndTime = U_RecommendationEndTime;
                            result = true;
                        }

                        break;
                }
                return result;
            }
            catch
            {
                throw;
            }
        }

        private void ValidatePDCTasks()
        {
            // Reads the rows of @CT_PF_OTRT that belong to this order's DocEntry and have status
            // "O", taking each row's resource line and Code.
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_OTRT";
            queryManager.SetSimpleResultFields("U_RscLine", "Code");
            queryManager.SetSimpleWhereFields("U_BaseEntry", "U_Status");
            using (var rs = queryManager.ExecuteSimpleParameters(base.Token, DocEntry, "O"))
            {
                for (var i = 0; i < rs.RecordCount; i++)
                {
                    int rscLine = rs.Fields.Item("U_RscLine").Value;
                    string resCode = rs.Fields.Item("Code").Value;
                    // A row passes only if some routing operation resource has a non-empty
                    // U_RscCode and a U_LineNum equal to the row's U_RscLine. The first row that
                    // fails aborts with a message that holds its line number and code.
                    if (!RoutingOperationResources.Any(p => !string.IsNullOrEmpty(p.U_RscCode) && p.U_LineNum == rscLine))
                    {
                        throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_CantUpdatePDCTask"), rscLine, resCode));
                    }
                    // Without MoveNext the loop would read the same record RecordCount times.
                    rs.MoveNext();
                }
            }

        }

        [Log("detailed")]
        internal void RecalculateOperationResult(bool updatePlannedQtyOnResources = false)
        {
            try
            {
                // Only rows for which IsRowFilled is true are recalculated, so empty grid rows are
                // skipped. Resource planned quantities are updated only when the caller passes
                // true; the default is false.
                foreach (ManufacturingOrderRoutingOperations item in RoutingOperations.Where(p => (p as ChildBeans).IsRowFilled()))
                {
                    item.RecalculateResut();
                    if (updatePlannedQtyOnResources)
                    {
                        item.UpdateResourcePlannedQuantity();
                    }
                }
            }
            catch { throw; }
        }

        private void UpdatePickOrdersAndPickReceiptsStatus2Closed()
        {
            // Both lists are fetched before the prompt. The not-picked queries are built from
            // them, and the closing steps below act on these same lists.
            List<int> docEntryiesPickOrdersToClose = SystemQueries.PickOrdersToClose(Token, this.DocEntry);
            List<int> docEntryiesPickReceiptsToClose = SystemQueries.PickReceiptsToClose(Token, this.DocEntry);

            // The confirmation prompt is shown only outside DI mode. In DI mode the documents are
            // closed without asking.
            if (!DIMode)
            {
                List<int> docEntryiesPickOrdersNotPicked = SystemQueries.PickOrdersNotPicked(Token, this.DocEntry, docEntryiesPickOrdersToClose);
                List<int> docEntryiesPickReceiptNotPicked = SystemQueries.PickReceiptNotPicked(Token, this.DocEntry, docEntryiesPickReceiptsToClose);
                if (docEntryiesPickOrdersNotPicked.Count() > 0 || docEntryiesPickReceiptNotPicked.Count() > 0)
                {
                    string additionalText = Environment.NewLine;
                    if (docEntryiesPickOrdersNotPicked.Count() > 0)
                    {
                        additionalText += Translation.GetTranslatedMessage("CT_PF_PickOrder") + ": " + string.Join(", ", docEntryiesPickOrdersNotPicked) + Environment.NewLine;
                    }
                    if (docEntryiesPickReceiptNotPicked.Count() > 0)
                    {
                        additionalText += Translation.GetTranslatedMessage("CT_PF_PickReceipt") + ": " + string.Join(", ", docEntryiesPickReceiptNotPicked) + Environment.NewLine;
                    }
                    // The lines listing pick orders and pick receipts, each with its document
                    // numbers joined by commas, are placed into the translated prompt text.
                    additionalText = Translation.GetTranslatedMessage("CT_PF_OpenedRelatedPickDocuments", additionalText);
                    ConnectionHolder.Application.SetStatusBarMessage(additionalText);
                    // Button 2 is the second label, "No". Choosing it throws before any document
                    // is closed, so the whole close is cancelled.
                    if (ConnectionHolder.Application.MessageBox(additionalText, 2, Translation.GetTranslatedMessage("Yes"), Translation.GetTranslatedMessage("No")) == 2) //=='No'
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CANCELED_ADD_BY_USER"), UDOCode);
                    }

                }
            }
            // The company date stamps the close, and the current user's signature is written into
            // each log entry.
            DateTime companyDate = ConnectionHolder.GetCompanyDateTime(Token);

            int userSignature = ConnectionHolder.GetCompany(Token).UserSignature;

            // For each document kind the steps run in a fixed order: close the documents, update
            // their requested items, remove picked items, remove relations, then write one log
            // entry per document. A null or empty list skips the whole block.
            if (docEntryiesPickOrdersToClose != null && docEntryiesPickOrdersToClose.Any())
            {
                SystemQueries.ClosePickOrders(Token, docEntryiesPickOrdersToClose.ToArray(), companyDate);
                SystemQueries.UpdatePickOrdersReqItems(Token, docEntryiesPickOrdersToClose.ToArray());
                SystemQueries.RemovePickOrderPickedItems(Token, docEntryiesPickOrdersToClose.ToArray());
                SystemQueries.RemovePickOrderRelations(Token, docEntryiesPickOrdersToClose.ToArray());
                foreach (int docEntry in docEntryiesPickOrdersToClose)
                {
                    SystemQueries.CreateLogForPickOrders(Token, docEntry, userSignature);
                }
            }

            if (docEntryiesPickReceiptsToClose != null && docEntryiesPickReceiptsToClose.Any())
            {
                SystemQueries.ClosePickReceipts(Token, docEntryiesPickReceiptsToClose.ToArray(), companyDate);
                SystemQueries.UpdatePickReceiptsReqItems(Token, docEntryiesPickReceiptsToClose.ToArray());
                SystemQueries.RemovePickReceiptPickedItems(Token, docEntryiesPickReceiptsToClose.ToArray());
                SystemQueries.RemovePickReceiptRelations(Token, docEntryiesPickReceiptsToClose.ToArray());
                foreach (int docEntry in docEntryiesPickReceiptsToClose)
                {
                    SystemQueries.CreateLogForPickReceipts(Token, docEntry, userSignature);
                }
            }
        }

        private void ValidateRecommendationDates()
        {
            // MinValue stands for "not set". A value is built only from a set date and time,
            // keeping the date's day and the time's hour and minute, with seconds dropped. For
            // example, date D and time 14:35:20 give D 14:35:00.
            DateTime startDate = DateTime.MinValue, endDate = DateTime.MinValue;

            if (U_RecommendationStartDate >= new DateTime() && U_RecommendationStartTime >= new DateTime())
                startDate = new DateTime(U_RecommendationStartDate.Year, U_RecommendationStartDate.Month, U_RecommendationStartDate.Day, U_RecommendationStartTime.Hour, U_RecommendationStartTime.Minute, 0);
            if (U_RecommendationEndDate >= new DateTime() && U_RecommendationEndTime >= new DateTime())
                endDate = new DateTime(U_RecommendationEndDate.Year, U_RecommendationEndDate.Month, U_RecommendationEndDate.Day, U_RecommendationEndTime.Hour, U_RecommendationEndTime.Minute, 0);

            // The check runs only when both values are set. An end equal to the start passes; only
            // an end strictly before the start throws.
            if (startDate != DateTime.MinValue && endDate != DateTime.MinValue
                && endDate < startDate)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RecEndDateIsLowerThanStart"), UDOCode);
            }
        }

        private void ValidatePlannedAndRequiredDateBelow1899()
        {
            // A DateTime.MinValue date counts as empty and is allowed. Any other required, planned
            // start or planned end date before the 1899 bound causes the throw.
            if (U_RequiredDate != DateTime.MinValue && U_RequiredDate < new DateTime(1899, 12, 30)
                 ||
                 U_PlannedStartDate != DateTime.MinValue && U_PlannedStartDate < new DateTime(1899, 12, 30)
                 ||
                 U_PlannedEndDate != DateTime.MinValue && U_PlannedEndDate < new DateTime(1899, 12, 30)
                )
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PlannedDateOrRequiredDateIsBelow1899"), UDOCode);
            }
        }

        private void UpdatePlannedCosts(ManufacturingOrderStatus status)
        {
            // Planned costs are refreshed only when the config row with Code "1" has
            // U_EnableRefMorPlnCst set to "Y" and U_RefreshMorPlnCosts equal to the status code.
            // For example, Released maps to "RL", so the refresh runs only if the config holds
            // "RL".
            if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_EnableRefMorPlnCst", "Code", "1") == "Y")
            {
                var refshMoRPlnCost = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_RefreshMorPlnCosts", "Code", "1");
                var currentStatus = ConvertCurrentStatus(status);
                // Statuses with no code map to an empty string, which never triggers a refresh.
                if (!string.IsNullOrEmpty(currentStatus) && refshMoRPlnCost == currentStatus)
                {
                    RefreshPlannedCosts();
                }
            }

        }

        /// <summary>
        /// Maps only Scheduled, Released and Started; every other status gives an empty string.
        /// </summary>
        private string ConvertCurrentStatus(ManufacturingOrderStatus currentStatus)
        {
            switch (currentStatus)
            {
                case ManufacturingOrderStatus.Scheduled:
                    return "SC";
                case ManufacturingOrderStatus.Released:
                    return "RL";
                case ManufacturingOrderStatus.Started:
                    return "ST";
                default: return "";
            }
        }

        private void CheckIfThereIsPhantomWithoutBOM()
        {
            // Internal updates skip the phantom check entirely.
            if (InternalUpdate)
            {
                return;
            }

            // A non-empty result is treated as the offending item code and placed in the exception
            // message. An empty result lets the save continue.
            var itemCode = new BaseTechnologyQueries().CheckIfThereIsSapBomForBomChildThatIsPhantom(Token, U_ItemCode);

            if (!string.IsNullOrEmpty(itemCode))
            {
                throw new PhantomSAPBomDoesntExistException(Translation.GetTranslatedMessage("CT_PF_PhantomWithoutBomInItems", itemCode));
            }
        }
        #endregion
        #region Conversion methods

        [Log("detailed")]
        internal ManufacturingOrderStatus ConvertDocStatus(String status)
        {
            // Any string not listed, including null, falls through to NotSet, the same result as
            // "NO".
            switch (status)
            {
                case "NS": return ManufacturingOrderStatus.NotScheduled;
                case "SC": return ManufacturingOrderStatus.Scheduled;
                case "RL": return ManufacturingOrderStatus.Released;
                case "ST": return ManufacturingOrderStatus.Started;
                case "FI": return ManufacturingOrderStatus.Finished;
                case "CL": return ManufacturingOrderStatus.Closed;
                case "NO": return ManufacturingOrderStatus.NotSet;
            }
            return ManufacturingOrderStatus.NotSet;
        }

        #endregion
    }
}
