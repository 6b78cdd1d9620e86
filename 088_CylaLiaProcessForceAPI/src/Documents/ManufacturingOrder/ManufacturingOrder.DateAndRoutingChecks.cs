/*
 * Runs pre-save checks on a manufacturing order and assigns its batch number. Header fields and
 * the Items, Coproducts, Scraps, RoutingOperations and RoutingOperationResources collections are
 * checked against each other and against database rows read through QueryManager with Token. The
 * three void checks return at once when InternalUpdate is set and otherwise throw a UDOException
 * with a translated message. The bool checks only report a result. GenerateBatchNumber compares
 * the status stored in the database with the incoming U_Status to decide when to fill
 * U_DistNumber.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask
    {
        /// <summary>
        /// Makes sure that no Start Dates are grater than corresponding End Dates
        /// Does not allow to submit a document where any date values are incorrect
        /// </summary>
        private void ValidateIfStartDatesAreBeforeEndDates()
        {
            if (InternalUpdate)
            {
                return;
            }

            // Header start and end are each merged from a date field and a time field, so seconds
            // are dropped. Only a strictly later start throws, so equal start and end pass.
            if (GetDateTime(U_PlannedStartDate, U_PlannedStartTime) > GetDateTime(U_PlannedEndDate, U_PlannedEndTime))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InvalidDatesForMORHeader", DocNum), UDOCode);
            }

            foreach (var row in Items)
            {
                // Item, coproduct and scrap lines compare their U_StartDate and U_EndDate values
                // directly, without GetDateTime, so any time part they carry takes part in the
                // comparison.
                if (row.U_StartDate > row.U_EndDate)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InvalidDatesForMORItem", DocNum, row.U_LineNum), UDOCode);
                }
            }
            foreach (var row in Coproducts)
            {
                if (row.U_StartDate > row.U_EndDate)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InvalidDatesForMORCoproduct", DocNum, row.U_LineNum), UDOCode);
                }
            }
            foreach (var row in Scraps)
            {
                if (row.U_StartDate > row.U_EndDate)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InvalidDatesForMORScrap", DocNum, row.U_LineNum), UDOCode);
                }
            }

            foreach (var row in RoutingOperations)
            {
                if (GetDateTime(row.U_OperStartDate, row.U_OperStartTime) > GetDateTime(row.U_OperEndDate, row.U_OperEndTime))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InvalidDatesForMOROperation", DocNum, row.U_RtgOprCode), UDOCode);
                }
            }

            // Only active resources are checked, so inactive ones may hold any dates.
            foreach (var row in RoutingOperationResources.Where(x => x.U_Active == Enumerators.YesNoType.Yes))
            {
                // Each phase's start must not be after its end, and the phases must run in the
                // order queue, setup, run, stock. For example, a queue ending at 10:00 with setup
                // starting at 09:30 throws, while a queue ending at 10:00 with setup starting at
                // 10:00 passes. Stock is not chained back to queue.
                if (GetDateTime(row.U_StockStartDate, row.U_StockStartTime) > GetDateTime(row.U_StockEndDate, row.U_StockEndTime)
                    || GetDateTime(row.U_QueueStartDate, row.U_QueueStartTime) > GetDateTime(row.U_QueueEndDate, row.U_QueueEndTime)
                    || GetDateTime(row.U_SetupStartDate, row.U_SetupStartTime) > GetDateTime(row.U_SetupEndDate, row.U_SetupEndTime)
                    || GetDateTime(row.U_RunStartDate, row.U_RunStartTime) > GetDateTime(row.U_RunEndDate, row.U_RunEndTime)
                    || GetDateTime(row.U_QueueEndDate, row.U_QueueEndTime) > GetDateTime(row.U_SetupStartDate, row.U_SetupStartTime)
                    || GetDateTime(row.U_SetupEndDate, row.U_SetupEndTime) > GetDateTime(row.U_RunStartDate, row.U_RunStartTime)
                    || GetDateTime(row.U_RunEndDate, row.U_RunEndTime) > GetDateTime(row.U_StockStartDate, row.U_StockStartTime)
                    )
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InvalidDatesForMORResource", DocNum, row.U_RtgOprCode, row.U_RtgOprRscCode), UDOCode);
                }
            }
        }

        /// <summary>
        /// Takes the day from the first argument and the hour and minute from the second, with
        /// seconds set to zero. For example, the 5th combined with a time of 14:37:52 gives the 5th
        /// at 14:37:00.
        /// </summary>
        private DateTime GetDateTime(DateTime dateTime, DateTime dateTime_2)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime_2.Hour, dateTime_2.Minute, 0);
        }

        internal void CheckBomRoutingValidations()
        {
            if (InternalUpdate)
            {
                return;
            }

            //DATE VALIDATION
            QueryManager queryManager = new QueryManager();
            // Reads the validity window of the BOM and routing pair from @CT_PF_BOM11, matched on
            // item code, routing code and revision.
            queryManager.SimpleTableName = "@CT_PF_BOM11";
            queryManager.SetSimpleResultFields("U_ValidF", "U_ValidT");
            queryManager.SetSimpleWhereFields("U_BomCode", "U_RtgCode", "U_RevCode");

            using (var rs = queryManager.ExecuteSimpleParameters(Token, U_ItemCode, U_RtgCode, U_Revision))
            {
                DateTime dateFrom = rs.Fields.Item("U_ValidF").Value;
                DateTime dateTo = rs.Fields.Item("U_ValidT").Value;
                // Any end date before 1900 is replaced by DateTime.MaxValue, so the window has no
                // upper limit.
                dateTo = dateTo < new DateTime(1900, 1, 1) ? DateTime.MaxValue : dateTo;

                // Uses the company's date from the connection rather than the local clock, and
                // compares by day only.
                DateTime currentDate = ConnectionHolder.GetCompanyDateTime(Token);

                // Both bounds are inclusive, so an order dated exactly on the from date or the to
                // date passes.
                if (currentDate.Date < dateFrom.Date || currentDate.Date > dateTo.Date)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_IfDateValid", U_RtgCode), UDOCode);
                }
            }
        }

        private void CheckRunTimesForBalancing()
        {
            if (InternalUpdate)
                return;

            // The check applies only when the configuration flag U_UseRscBlc is "Y".
            if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_UseRscBlc") == "Y")
            {
                foreach (ManufacturingOrderRoutingOperationResources row in RoutingOperationResources)
                {
                    if (!string.IsNullOrEmpty(row.U_RscCode))
                    {
                        // Only machine and subcontractor rows that have a resource code are
                        // checked. Such a row fails only when all four times are zero, so a single
                        // non-zero time is enough to pass.
                        if (row.U_RscType == Enumerators.ResourceType.Machine || row.U_RscType == Enumerators.ResourceType.Subcontractor)
                        {
                            if (row.U_RunTime == 0 && row.U_SetupTime == 0 && row.U_QueueTime == 0 && row.U_StockTime == 0)
                            {
                                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RscRunTimeZeroButBalancingTurnedOn", row.U_RtgCode, row.U_OprCode, row.U_RscCode), UDOCode);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when the header item also appears as a line. Items match on item code
        /// ignoring case and ignore revision. Scraps match item code case-sensitively and revision
        /// ignoring case. Coproducts match both ignoring case. An empty header item code returns
        /// false. SetCurrentLine moves each collection's cursor, so it stays on the last line
        /// visited.
        /// </summary>
        private bool ValidateIfHeaderIsPresentInItemsScrapsOrCoproducts()
        {

            if (string.IsNullOrEmpty(U_ItemCode))
                return false;
            for (int i = 0; i < Items.Count; i++)
            {
                Items.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(Items.U_ItemCode) && Items.U_ItemCode.Equals(U_ItemCode, StringComparison.InvariantCultureIgnoreCase))
                {

                    return true;
                }
            }

            for (int i = 0; i < Scraps.Count; i++)
            {
                Scraps.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(Scraps.U_ItemCode) && Scraps.U_ItemCode == U_ItemCode && Scraps.U_Revision.Equals(U_Revision, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            for (int i = 0; i < Coproducts.Count; i++)
            {
                Coproducts.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(Coproducts.U_ItemCode) && Coproducts.U_ItemCode.Equals(U_ItemCode, StringComparison.InvariantCultureIgnoreCase) && Coproducts.U_Revision.Equals(U_Revision, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }

            }

            return false;

        }

        /// <summary>
        /// Returns false only when branches are enabled, the series has a non-zero branch, and that
        /// branch differs from the warehouse's branch. A series with branch 0 accepts any
        /// warehouse.
        /// </summary>
        private bool ValidateSeriesAndWarehouseBranchFeasibility()
        {
            if (ItemUtils.BrancheEnabled(Token))
            {
                var seriesBranch =
                  QueryManager.ExecuteSimpleQuery<int>(Token,"NNM1",
                        "BPLId",
                        new string[] { "ObjectCode", "Series" },
                        "CT_PF_ManufacOrd", Series.ToString()
                    );

                if (seriesBranch == 0)
                {
                    return true;
                }

                string whsCode = U_Warehouse;
                int warehouseBranch = QueryManager.ExecuteSimpleQuery<int>(Token, "OWHS", "BPLid", "WhsCode", whsCode);


                if (seriesBranch != warehouseBranch)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills U_DistNumber only for batch-managed items ("B") whose settings have U_BatchCreate
        /// set to "Y". Only Item1 of the generator's result is used.
        /// </summary>
        private void GenerateBatchNumber(bool creating)
        {
            using (var rs= CylaLia.ProcessForce.API.Queries.Query.SystemQueries.GetBatchGenerationSettingsForItem(Token,U_ItemCode))
            {
                if (rs.Fields.Item("U_BatchCreate").Value == "Y" && ItemUtils.GetItemManageType(Token, U_ItemCode) == "B")
                {
                    var genBatchPoint = rs.Fields.Item("U_GenBatchPoint").Value;
                    // With point "C" or no point set, the batch is generated only on creation. On
                    // update the method returns without touching the existing number.
                    if (genBatchPoint == "C" || string.IsNullOrEmpty(genBatchPoint))
                    {
                        if (creating)
                        {
                            U_DistNumber = ProcessForce.API.Generators.BatchNumberGenerator.GenerateBatch(Token, U_ItemCode, U_Classification, "", "").Item1;
                        }
                        return;
                    }
                        
                    // On creation the stored status is treated as "NS". On update it is read from
                    // @CT_PF_OMOR by DocEntry, so the persisted status is compared with the
                    // incoming U_Status.
                    string currentstatus = "NS";
                    if (!creating)
                    {
                         currentstatus = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR","U_Status","DocEntry",DocEntry);
                    }
                        

                    bool generate = false;
                    switch (genBatchPoint as string)
                    {
                        // "S" generates on the first move out of NotScheduled: the stored status
                        // is "NS" and the new status is anything else.
                        case "S":
                            if (currentstatus == "NS" && U_Status != Enumerators.ManufacturingOrderStatus.NotScheduled)
                            {
                                generate = true;
                            }
                            break;
                        // "R" needs a stored "SC" or "NS" and a new status at or beyond Released
                        // in enum order. For example, stored "SC" moving to Released generates,
                        // while stored "RL" does not, so the number is not replaced later.
                        case "R":
                            if ((currentstatus =="SC" || currentstatus =="NS" )&& U_Status >= Enumerators.ManufacturingOrderStatus.Released)
                            {
                                generate = true;
                            }
                            break;
                        case "T":
                            // The stored status must be scheduled, not scheduled or released, and
                            // the new status must be Started or later in enum order.
                            if (currentstatus =="SC" || currentstatus =="NS" || currentstatus == "RL")
                            {
                                if (U_Status >= Enumerators.ManufacturingOrderStatus.Started)
                                {
                                    generate = true;
                                }
                            }
                            break;
                    }

                    // An unrecognised generation point leaves generate false, so nothing is
                    // assigned.
                    if (generate)
                    {
                        // On update the document number is passed to the generator. On creation an
                        // empty string is passed in its place.
                        if (!creating)
                        {
                            U_DistNumber = ProcessForce.API.Generators.BatchNumberGenerator.GenerateBatch(Token, U_ItemCode, U_Classification, DocNum.ToString(), "").Item1;
                        }
                        else
                        {
                            U_DistNumber = ProcessForce.API.Generators.BatchNumberGenerator.GenerateBatch(Token, U_ItemCode, U_Classification, "", "").Item1;
                        }
                    }
                }
            }
        }

    }
}
