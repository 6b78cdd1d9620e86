/*
 * Reads the header of the linked sales order, runs synchronization of this manufacturing order
 * with its production order, and fills in default planned dates before scheduling. It also formats
 * derived display values and exposes the current line of each child collection. GetSalesOrderData
 * moves the shared SalesOrders cursor, so the line that collection points at changes after a call.
 * Synchronization runs through a job-manager callback. That callback falls back to the highest
 * stored DocEntry when this object has no key yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.Core.UI.Tools;
using CylaLia.Core.UI;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.Core.Translations;
using CylaLia.Core.Connection;
using SynchronizedSalesOrder = CylaLia.ProcessForce.API.Documents.ProductionPlaning.ManufacturingOrder.ManufacturingOrder.SynchronizedSalesOrder;
using CylaLia.Core.AppEngine.Jobs;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        #region Attributes

        /// <summary>
        /// Builds the sales order summary from the DocEntry stored on the first SalesOrders line.
        /// An empty result with IsFound false is returned in three cases: no positive DocEntry, no
        /// matching ORDR row, or any exception. So callers must check IsFound rather than catch
        /// errors.
        /// </summary>
        internal SynchronizedSalesOrder GetSalesOrderData()
        {
            try
            {
                SalesOrders.SetCurrentLine(0);
                int docEntry = SalesOrders.U_DocEntry;

                if (docEntry <= 0)
                    return new SynchronizedSalesOrder();

                QueryManager query = new QueryManager();
                query.SimpleTableName = "ORDR";
                query.SetSimpleResultFields(new string[] { "DocNum", "CardCode", "DocStatus" });
                query.SetSimpleWhereFields(new string[] {
                                                                "DocEntry"
                                                        });

                using (var resultSet = query.ExecuteSimpleParameters(Token, docEntry))
                {
                    SynchronizedSalesOrder result = new SynchronizedSalesOrder();
                    if (resultSet.RecordCount == 0)
                        return result;

                    result.IsFound = true;
                    result.DocumentId = docEntry;
                    result.DocumentNo = resultSet.Fields.Item("DocNum").Value;
                    result.BusinessPartnerCode = resultSet.Fields.Item("CardCode").Value.ToString();
                    result.SalesOrderStatus = resultSet.Fields.Item("DocStatus").Value.ToString();
                    return result;
                }
            }
            catch
            {
                return new SynchronizedSalesOrder();
            }
            finally
            {
                // This runs on every path, including the early returns and the catch. It leaves
                // the cursor on the last line, whatever line was current before the call.
                SalesOrders.SetCurrentLine(SalesOrders.Count - 1);
            }
        }

        #endregion Attributes
        #region SAP UDO
        #region Methods

        /// <summary>
        /// Synchronize is handed over as a callback. Whether it runs now is decided by
        /// ExecuteIfJobIsDisabled for the named ProcessForce job.
        /// </summary>
        private void SynchronizeWithProductionOrder()
        {
            AEJobManager.ExecuteIfJobIsDisabled(Token, "ProcessForce", "SynchronizeManufacturingOrderJob", Synchronize, true);
        }

        #endregion Methods
        #endregion SAP UDO
        #region Public Methods

        /// <summary>
        /// Any failure comes out as a UDOException using the SynchronizationException template.
        /// This includes the UDOExceptions thrown inside the try, which are caught and wrapped
        /// again.
        /// </summary>
        private void Synchronize()
        {
            try
            {
                var docEntry = DocEntry;

                // A DocEntry of zero or less means this object has no key. In that case the
                // highest DocEntry in the order table is used instead.
                if (docEntry <= 0)
                {
                    docEntry = GetLastDocEntry();

                    if (docEntry <= 0)
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrder_SynchronizationInvalidDocEntryValueError"), "ManufacturingOrder");
                }

                var synchronizationResult = ProductionOrderSynchronizer.SynchronizeManufacturingOrder(Token, docEntry);
                // Only the first reported error's message is passed on; any further errors are
                // dropped.
                if (!synchronizationResult.Success)
                    throw new UDOException(synchronizationResult.Errors.FirstOrDefault().Message, "ManufacturingOrder");
            }
            catch (Exception ex)
            {
                throw new UDOException(String.Format(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrder_SynchronizationException"), ex.Message), ex);
            }
        }

        /// <summary>
        /// Fills in missing planned dates for the chosen direction, then hands the order to
        /// ScheduleManager. changeStatus controls both the NotScheduled-to-Scheduled promotion here
        /// and the flag passed to Schedule.
        /// </summary>
        public void CalculateManufacturingTimes(bool changeStatus = true)
        {
            ValidateNumberOfResourcesLessZero();

            if (changeStatus && U_Status == ManufacturingOrderStatus.NotScheduled)
                U_Status = ManufacturingOrderStatus.Scheduled;

            switch (U_SchedulingMtd)
            {
                case PF_MORSchedulingMthd.Backward:
                    // MinValue and MaxValue are both treated as an unset end date. The required
                    // date and time are merged into one value, and that value is written to both
                    // PlannedEndDate and PlannedEndTime.
                    if (U_PlannedEndDate == DateTime.MinValue || U_PlannedEndDate == DateTime.MaxValue)
                    {
                        DateTime dt = DateAndTimeConversionsToolClass.MergeDateAndTimeObjectsIntoOne(U_RequiredDate, U_RequiredTime);
                        U_PlannedEndDate = dt;
                        U_PlannedEndTime = dt;
                    }
                    break;

                case PF_MORSchedulingMthd.Forward:
                    if (U_PlannedStartDate == DateTime.MinValue || U_PlannedStartDate == DateTime.MaxValue)
                    {
                        U_PlannedStartDate = ConnectionHolder.GetCompanyDate(Token);
                    }
                    // Hours and minutes are never negative, so this sum is zero only at exactly
                    // midnight. A time of 00:00 is replaced with the current clock time, while
                    // 00:05 is kept.
                    if (U_PlannedStartTime.Hour + U_PlannedStartTime.Minute == 0)
                    {
                        U_PlannedStartTime = DateTime.Now;
                    }
                    break;
            }

            ScheduleManager scheduleManager = new ScheduleManager(Token);
            scheduleManager.Schedule(this, changeStatus, true);
        }

        /// <summary>
        /// Returns -1 when the query yields no row. Query errors are wrapped in a translated
        /// UDOException.
        /// </summary>
        private int GetLastDocEntry()
        {
            try
            {
                QueryManager query = new QueryManager();
                query.CommandText = "SELECT MAX(\"DocEntry\") FROM \"@CT_PF_OMOR\"";

                using (var resultSet = query.Execute(Token))
                {
                    if (resultSet.RecordCount == 0)
                        return -1;

                    return resultSet.Fields.Item(0).Value;
                }
            }
            catch (Exception ex)
            {
                throw new UDOException(String.Format(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrder_GettingLastDocEntry"), ex.Message), ex);
            }
        }

        #endregion Public Methods
        #region IManufacturingOrder implement

        /// <summary>
        /// Returns the backing dictionary itself, so callers' changes affect this order's dimension
        /// parameters.
        /// </summary>
        public Dictionary<String, IDimensions> DimensionsParams { get { return dimensionsParams; } }

        #endregion IManufacturingOrder implement
        #region IUIManufacturingOrder Impl
        #region Methods

        /// <summary>
        /// Days are folded into the hour count, and hours are not zero-padded. For example, 1 day 2
        /// h 5 min 9 s becomes "26:05:09".
        /// </summary>
        private void SetAbsoluteManufacturingTime()
        {
            AbsoluteManufacturingTime = String.Format("{0}:{1:D2}:{2:D2}", U_AbsManTime.Days * 24 + U_AbsManTime.Hours, U_AbsManTime.Minutes, U_AbsManTime.Seconds);
        }

        #endregion Methods
        #region Properties

        /// <summary>
        /// These properties read and write entries in FieldDictionary rather than their own fields.
        /// </summary>
        public String AbsoluteManufacturingTime { get { return FieldDictionary["AbsoluteManufacturingTime"].Value; } set { FieldDictionary["AbsoluteManufacturingTime"].Value = value; } }
        public double TotalQty { get { return FieldDictionary["TotalQty"].Value; } set { FieldDictionary["TotalQty"].Value = value; } }

        /// <summary>
        /// Not stored: every get performs a new revision-name lookup using the current item code
        /// and revision.
        /// </summary>
        public String RevisionName
        {
            get
            {
                return CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetRevisionName(Token, U_ItemCode, U_Revision);
            }
        }

        public String OcrCodes { get { return FieldDictionary["OcrCodes"].Value; } set { FieldDictionary["OcrCodes"].Value = value; } }
        public string Branch { get { return FieldDictionary["Branch"].Value; } set { FieldDictionary["Branch"].Value = value; } }
        #endregion Properties

        /// <summary>
        /// Joins the non-empty values of U_OcrCode through U_OcrCode5, in order, with "; " between
        /// them. It stores the result in OcrCodes and returns it. For example, empty, "A", "B",
        /// empty, empty gives "A; B". If all five are empty, the result is an empty string.
        /// </summary>
        internal string GetOcrCodes()
        {
            string ocrCodes = string.Empty;

            if (!string.IsNullOrEmpty(U_OcrCode))
                ocrCodes += U_OcrCode;

            if (!string.IsNullOrEmpty(U_OcrCode2))
            {
                // The separator is added only once something is already collected, so the result
                // never starts with "; ".
                if (!string.IsNullOrEmpty(ocrCodes))
                    ocrCodes += $"; {U_OcrCode2}";
                else
                    ocrCodes += U_OcrCode2;
            }

            if (!string.IsNullOrEmpty(U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(ocrCodes))
                    ocrCodes += $"; {U_OcrCode3}";
                else
                    ocrCodes += U_OcrCode3;
            }

            if (!string.IsNullOrEmpty(U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(ocrCodes))
                    ocrCodes += $"; {U_OcrCode4}";
                else
                    ocrCodes += U_OcrCode4;
            }

            if (!string.IsNullOrEmpty(U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(ocrCodes))
                    ocrCodes += $"; {U_OcrCode5}";
                else
                    ocrCodes += U_OcrCode5;
            }

            OcrCodes = ocrCodes;

            return ocrCodes;
        }
        #endregion IUIManufacturingOrder Impl

        #region UI only properties

        /// <summary>
        /// Exposes only the current line of the "Items" child collection. The getter returns null
        /// if that line does not implement the interface. The setter stores null if the value is
        /// not a ChildBeans.
        /// </summary>
        public IManufacturingOrderItems Items
        {
            get
            {
                return Childs["Items"].CurrentChild as IManufacturingOrderItems;
            }
            set
            {
                Childs["Items"].CurrentChild = value as ChildBeans;
            }
        }

        /// <summary>
        /// The collection key is spelled "CoProducts", which differs in case from the property
        /// name. Lookups go through the Childs indexer with that exact string.
        /// </summary>
        public IManufacturingOrderCoproducts Coproducts
        {
            get
            {
                return Childs["CoProducts"].CurrentChild as IManufacturingOrderCoproducts;
            }
            set
            {
                Childs["CoProducts"].CurrentChild = value as ChildBeans;
            }
        }

        /// <summary>
        /// Works like Items, but uses the current line of the "Scraps" collection.
        /// </summary>
        public IManufacturingOrderScraps Scraps
        {
            get
            {
                return Childs["Scraps"].CurrentChild as IManufacturingOrderScraps;
            }
            set
            {
                Childs["Scraps"].CurrentChild = value as ChildBeans;
            }
        }

        /// <summary>
        /// Works like Items, but uses the current line of the "Phantoms" collection.
        /// </summary>
        public IManufacturingOrderPhantoms Phantoms
        {
            get
            {
                return Childs["Phantoms"].CurrentChild as IManufacturingOrderPhantoms;
            }
            set
            {
                Childs["Phantoms"].CurrentChild = value as ChildBeans;
            }
        }

        #endregion UI only properties
    }
}
