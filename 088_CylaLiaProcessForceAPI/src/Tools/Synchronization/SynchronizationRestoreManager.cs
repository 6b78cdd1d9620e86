/*
 * Gathers the ids of manufacturing orders whose production orders are out of step, then forces
 * each of them to resynchronize. GetAsynchronousManufacturingOrders fills one shared queue from
 * four queries and skips ids already queued. Start and Synchronize both call it, then loop over
 * that queue with a ProductionOrderSynchronizer using the MRP origin. Start drives a status-bar
 * progress bar when the connection is UIDI and stops at the first failure, reporting the order it
 * was on; Synchronize keeps going past failures and records each message in Errors. The queue and
 * Errors are never cleared, so a second call on the same instance keeps the ids and messages of
 * the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;

namespace CylaLia.ProcessForce.API.Tools.Synchronization
{
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database;
    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// Uses one token for every query and synchronization it runs; the PostSharp Log attribute adds
    /// logging around its methods.
    /// </summary>
    [Log]
    internal class SynchronizationRestoreManager
    {
        /// <summary>
        /// Set only by the constructor and passed to every query and synchronizer.
        /// </summary>
        internal string Token
        {
            get;
            private set;
        }

        /// <summary>
        /// Work queue of orders that each carry only an Id; AddToSynchronizationQueue keeps those
        /// ids unique.
        /// </summary>
        internal List<Document> ManufacturingOrdersToSynchronize
        {
            get;
            set;
        }

        /// <summary>
        /// Filled only by Synchronize, keyed by manufacturing order id and holding the latest
        /// exception message for that id.
        /// </summary>
        internal Dictionary<int, string> Errors
        {
            get;
            private set;
        }

        /// <summary>
        /// Queue length, used for the progress bar size and in the caption text.
        /// </summary>
        internal int Count
        {
            get
            {
                return ManufacturingOrdersToSynchronize.Count;
            }
        }

        public SynchronizationRestoreManager(string token)
        {
            Token = token;
            ManufacturingOrdersToSynchronize = new List<Document>(1);
            Errors = new Dictionary<int, string>(1);
        }

        /// <summary>
        /// Runs the whole queue with UI feedback. Any exception ends the run and is not rethrown,
        /// and outside UIDI nothing is reported here.
        /// </summary>
        public void Start()
        {
            SAPbouiCOM.ProgressBar progressBar = null;
            var i = 0;
            // Stays 0 when the failure happens before the first order, so the error message then
            // names id 0.
            var latestManufacturingOrderId = 0;

            try
            {
                GetAsynchronousManufacturingOrders();

                if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
                {
                    ConnectionHolder.Application.StatusBar.SetSystemMessage(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ProductionOrderSynchronizationStarted"),
                        SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);

                    // An empty queue still gets one step so the bar has a positive size; with 3
                    // orders the maximum is 4 and the value climbs 1, 2, 3.
                    var value = Count == 0 ? 1 : Count;

                    progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", value + 1, false);
                    progressBar.Value = 0;
                }

                foreach (var manufacturingOrderToSynchronize in ManufacturingOrdersToSynchronize)
                {
                    i++;
                    latestManufacturingOrderId = manufacturingOrderToSynchronize.Id;

                    // On every fifth order (5, 10, 15 and so on), pending timer messages are
                    // removed from the UI message queue.
                    if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI && i % 5 == 0)
                    {
                        ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                    }

                    // Origin MRP is passed for every order; an exception here ends the loop, so
                    // later orders in the queue are not synchronized.
                    new Documents.ManufacturingOrder.Synchronization.ProductionOrderSynchronizer(
                            Token, manufacturingOrderToSynchronize.Id)
                        .ForceSynchronization(Token, SAPbobsCOM.BoProductionOrderOriginEnum.bopooMRP);

                    if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
                    {
                        progressBar.Text = CylaLia.Core.Translations.Translation.GetTranslatedMessage(
                            "CT_PF_ProductionOrderProgressBarCaption",
                            manufacturingOrderToSynchronize.Id, i, Count);

                        // Restarts at 1 instead of letting the value reach Maximum.
                        if (progressBar.Value == progressBar.Maximum - 1)
                        {
                            progressBar.Value = 1;
                        }

                        progressBar.Value += 1;
                    }
                }

                if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
                {
                    ConnectionHolder.Application.StatusBar.SetSystemMessage(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ProductionOrderSynchronizationCompleted"),
                        SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Success);

                    progressBar.Stop();
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(progressBar);
                }
            }
            catch (Exception)
            {
                // progressBar is still null when the failure came before it was created, for
                // example inside the queue queries.
                if (ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
                {
                    if (progressBar != null)
                    {
                        progressBar.Stop();
                        CylaLia.Core.DI.Tools.Memory.ReleaseComObject(progressBar);
                    }
                    // Combines the last id, its document number and the company's last error
                    // description into one warning.
                    ConnectionHolder.Application.StatusBar.SetSystemMessage(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ProductionOrderSynchronizationRestorationManufacturingOrderException",
                        latestManufacturingOrderId, GetMorDocumentNo(latestManufacturingOrderId),
                        ConnectionHolder.Company.GetLastErrorDescription()),
                        SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                }
            }
        }

        private int GetMorDocumentNo(int latestManufacturingOrderId)
        {
            var qm = new QueryManager { SimpleTableName = "@CT_PF_OMOR" };
            qm.SetSimpleResultFields("DocNum");
            qm.SetSimpleWhereFields("DocEntry");

            using (var rs = qm.ExecuteSimpleParameters(Token, latestManufacturingOrderId))
            {
                if (rs.RecordCount == 0)
                {
                    return 0;
                }

                return rs.Fields.Item("DocNum").Value;
            }
        }

        /// <summary>
        /// Runs the whole queue without UI. A failing order turns the result false, but the
        /// remaining orders still run; its message goes into Errors and replaces any earlier one
        /// for that id.
        /// </summary>
        public bool Synchronize()
        {
            var isSuccess = true;
            GetAsynchronousManufacturingOrders();

            foreach (var manufacturingOrderToSynchronize in ManufacturingOrdersToSynchronize)
            {
                var productionOrderSynchronizer = new Documents.ManufacturingOrder.Synchronization.ProductionOrderSynchronizer(Token, manufacturingOrderToSynchronize.Id);
                try
                {
                    productionOrderSynchronizer.ForceSynchronization(Token, SAPbobsCOM.BoProductionOrderOriginEnum.bopooMRP);
                }
                catch (Exception e)
                {
                    isSuccess = false;

                    if (!Errors.ContainsKey(manufacturingOrderToSynchronize.Id))
                    {
                        Errors.Add(manufacturingOrderToSynchronize.Id, e.Message);
                    }
                    else
                    {
                        Errors[manufacturingOrderToSynchronize.Id] = e.Message;
                    }
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// The order of the four sources only sets the queue order, since later duplicates are
        /// skipped.
        /// </summary>
        private void GetAsynchronousManufacturingOrders()
        {
            AddToSynchronizationQueue(GetAsynchronousDocuments());
            AddToSynchronizationQueue(GetDocumentsWithAsynchronousStatuses());
            AddToSynchronizationQueue(GetDocumentsWithAsynchronousHeaders());
            AddToSynchronizationQueue(GetDocumentsWithAsynchronousRows());
        }

        /// <summary>
        /// Searches the queue linearly for each incoming id. Only Id is copied into the queue, so
        /// the row data carried by the rows comparison is dropped.
        /// </summary>
        private void AddToSynchronizationQueue(List<Document> documents)
        {
            foreach (var document in documents)
            {
                var isDocumentInSynchronizationQueue = ManufacturingOrdersToSynchronize
                    .Where(x => x.Id == document.Id)
                    .FirstOrDefault() != null;

                if (!isDocumentInSynchronizationQueue)
                {
                    var asynchronousProductionOrder = new Document(document.Id);
                    ManufacturingOrdersToSynchronize.Add(asynchronousProductionOrder);
                }
            }
        }

        /// <summary>
        /// Reads ManOrderId from each row; the row count is read once and the cursor is advanced
        /// after every read.
        /// </summary>
        private List<Document> GetAsynchronousDocuments()
        {
            var documents = new List<Document>(1);

            using (CTRecordset rs = (new BaseTechnologyQueries()).GetAsynchronousManufacturingOrders(Token))
            {
                int rc = rs.RecordCount;
                if (rc == 0)
                {
                    return documents;
                }

                for (int i = 0; i < rc; i++)
                {
                    Document asynchronousProductionOrder = new Document(rs.Fields.Item("ManOrderId").Value);
                    documents.Add(asynchronousProductionOrder);
                    rs.MoveNext();
                }
                return documents;
            }
        }

        /// <summary>
        /// Same row-reading pattern as GetAsynchronousDocuments, over the status query.
        /// </summary>
        private List<Document> GetDocumentsWithAsynchronousStatuses()
        {
            var documents = new List<Document>(1);

            using (CTRecordset rs = (new BaseTechnologyQueries()).GetDocumentsWithAsynchronousStatuses(Token))
            {
                int rc = rs.RecordCount;
                if (rc == 0)
                {
                    return documents;
                }

                for (int i = 0; i < rc; i++)
                {
                    Document asynchronousProductionOrder = new Document(rs.Fields.Item("ManOrderId").Value);
                    documents.Add(asynchronousProductionOrder);
                    rs.MoveNext();
                }
                return documents;
            }
        }

        /// <summary>
        /// Same row-reading pattern as GetAsynchronousDocuments, over the header query.
        /// </summary>
        private List<Document> GetDocumentsWithAsynchronousHeaders()
        {
            var documents = new List<Document>(1);

            using (CTRecordset rs = (new BaseTechnologyQueries()).GetDocumentsWithAsynchronousHeaders(Token))
            {
                int rc = rs.RecordCount;
                if (rc == 0)
                {
                    return documents;
                }

                for (int i = 0; i < rc; i++)
                {
                    Document asynchronousProductionOrder = new Document(rs.Fields.Item("ManOrderId").Value);
                    documents.Add(asynchronousProductionOrder);
                    rs.MoveNext();
                }
                return documents;
            }
        }

        /// <summary>
        /// Queues a manufacturing order when one of its rows has no production order row with
        /// RelatedId equal to its id and the same RowNo, ItemCode and Quantity. For example, order
        /// 10 row 1 with item A quantity 5, set against a production row for 10, row 1, item A with
        /// quantity 4, queues 10. An order with several unmatched rows is added several times here;
        /// AddToSynchronizationQueue collapses the repeats.
        /// </summary>
        private List<Document> GetDocumentsWithAsynchronousRows()
        {
            var documents = new List<Document>(1);

            var manufacturingOrderRows = GetManufacturingOrderRowsData();
            var productionOrderRows = GetProductionOrderRowsData();

            foreach (var manufacturingOrder in manufacturingOrderRows)
            {
                // Scans every production row for each manufacturing row, so cost grows with the
                // product of both row counts.
                var relatedProductionOrder = productionOrderRows
                    .Where(x => x.RelatedId == manufacturingOrder.Id &&
                        x.RowNo == manufacturingOrder.RowNo &&
                        x.ItemCode == manufacturingOrder.ItemCode &&
                        x.Quantity == manufacturingOrder.Quantity).FirstOrDefault();

                if (relatedProductionOrder == null)
                {
                    var document = new Document(manufacturingOrder.Id);
                    documents.Add(document);
                }
            }

            return documents;
        }

        /// <summary>
        /// Builds entries whose id is ManOrderId, together with RowNo, ItemCode and Quantity for
        /// the comparison.
        /// </summary>
        private List<Document> GetManufacturingOrderRowsData()
        {
            var data = new List<Document>(1);

            using (var rs = (new BaseTechnologyQueries()).GetManufacturingOrderRowsData(Token))
            {
                int rc = rs.RecordCount;
                if (rc == 0)
                {
                    return data;
                }

                for (int i = 0; i < rc; i++)
                {
                    var progressData = new Document(rs.Fields.Item("ManOrderId").Value, rs.Fields.Item("RowNo").Value,
                        rs.Fields.Item("ItemCode").Value, rs.Fields.Item("Quantity").Value);
                    data.Add(progressData);
                    rs.MoveNext();
                }

                return data;
            }
        }

        /// <summary>
        /// Here the id is ProdOrderId, and RelatedId holds the manufacturing order the row links
        /// to, which is the field the row comparison matches on.
        /// </summary>
        private List<Document> GetProductionOrderRowsData()
        {
            var data = new List<Document>(1);

            using (var rs = (new BaseTechnologyQueries()).GetProductionOrderRowsData(Token))
            {
                int rc = rs.RecordCount;
                if (rc == 0)
                {
                    return data;
                }

                for (int i = 0; i < rc; i++)
                {
                    var document = new Document(rs.Fields.Item("ProdOrderId").Value, rs.Fields.Item("RowNo").Value,
                        rs.Fields.Item("ItemCode").Value, rs.Fields.Item("Quantity").Value, rs.Fields.Item("RelatedId").Value);
                    data.Add(document);
                    rs.MoveNext();
                }

                return data;
            }
        }
    }
}
