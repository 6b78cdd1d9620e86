/*
 * Keeps SAP Business One production orders (OWOR) in step with manufacturing orders (MOR) that are
 * stored as UDO documents, using the MOR DocEntry held in each production order's U_MnfOrdDocEntry
 * user field as the link. The static Synchronize works through every MOR reported as out of sync,
 * while SynchronizeManufacturingOrder and the instance Synchronize handle a single MOR. Each pass
 * loads the MOR and finds or creates the linked production order, building a product tree first
 * when the MOR item has none. It then copies dates, sales reference, header item, quantities and
 * component lines through SynchronizeDocumentDate, UdpateSalesReference and SetProductionOrder,
 * and saves with Add or Update through TransactionManager. Instance fields carry the MOR key, the
 * key of the last production order looked up and a per-instance cache of the due-date setting from
 * one of these calls to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.API.Queries;
using SAPbouiCOM;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ProductionPlaning.ManufacturingOrder;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using CylaLia.Core.Translations;
using CylaLia.Core.Exceptions;
using CylaLia.BaseLayer.Connection.Transactions;
using ItemUtils = CylaLia.Core.DI.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization
{
    /// <summary>
    /// Klasa odspowiedzialna za synchronizację MOR z ZP zgodnie z zasadami zdefiniowanymi w dokumentacji technicznej.
    /// </summary>
    internal partial class ProductionOrderSynchronizer : ISynchronization
    {
        /// <summary>
        /// Shared by the static batch Synchronize and its UI helpers. UI_StartProgress creates it
        /// and UI_StopProgress disposes it and sets it back to null, so ProgressNext may only run
        /// between those two calls.
        /// </summary>
        private static CylaLia.Core.UI.ProgressBars.ProgressBarManager progressBarManager;
        public static bool ChangeHrItemCode = true;

        /// <summary>
        /// Identyfikator dokumentu MOR
        /// </summary>
        private int morDocEntry;

        private int porDocEntry;

        /// <summary>
        /// Identyfikator dokumentu ZP
        /// </summary>
        private int ProductionOrderDocEntry;

        /// <summary>
        /// Optional MOR that the caller has already loaded. When it is set, the instance
        /// Synchronize uses it as is; when it is null, that method loads the MOR by morDocEntry.
        /// </summary>
        private IManufacturingOrder ManufacturingOrder;

        /// <summary>
        /// Connection token passed to every query and DI call. Some methods also take a token
        /// parameter, and some of them use that parameter while others use this field, so both must
        /// refer to the same connection.
        /// </summary>
        internal string Token;

        private bool? SynchronizeDueDateByRequiredDate;

        /// <summary>
        /// Raw configuration value read together with the flag above. Its exact string, not a
        /// trimmed copy, selects the branch of the switch in SynchronizeDocumentDate.
        /// </summary>
        private string synchDueDate;

        /// <summary>
        /// Wykonuje synchronizację dla wszystkich wymaganich dokumentów MOR i ZP
        /// </summary>
        internal static Result Synchronize(string Token)
        {
            // Collects one Error per failed document. Failures in the loops below are recorded
            // here instead of stopping the batch.
            Result resoult = new Result();
            // Runs before either list is read, so both lists are built after the MOR references on
            // production orders with issued items have been set to 0.
            RemoveMorReferenceAtWorDocumentsWhichHaveIssuedItems(Token);

            // Keys of MORs whose production order needs synchronising. The next query returns
            // production order keys, and the first loop below cancels those orders.
            List<int> unsynchronizedMORs = Queries.Query.TechnologyQueries.GetUnsynchronizedMOR_WOR(Token);
            List<int> loseInSyncDocuments = Queries.Query.TechnologyQueries.GetDoubledUnsynchronizedMOR_WOR(Token);

            // When both lists are empty, the method returns an empty Result at once, without
            // touching the UI or cancelling anything.
            if (unsynchronizedMORs.Count == 0 && loseInSyncDocuments.Count==0) return resoult;

            // The status bar message and progress bar exist only when the connection type is UIDI.
            // A DI-only connection skips every UI call, including the one in the finally block.
            bool isInGui = ConnectionHolder.ConType == ConnectionType.UIDI;
            if (isInGui)
            {
                UI_ShowStartMessage(unsynchronizedMORs.Count);
                // The progress maximum is the number of MORs to synchronise. The duplicated
                // production orders cancelled first are not counted in it.
                UI_StartProgress(unsynchronizedMORs.Count);
            }
            try
            {
                // Cancels each duplicated production order separately. The return code of Cancel
                // is not checked, so only exceptions are recorded, as "Canceling Wor <key>
                // :<message>", and the loop then goes on to the next key.
                foreach (int worDocEntry in loseInSyncDocuments)
                {
                    try
                    {
                        var order2 =
                            ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oProductionOrders)
                                as ProductionOrders;
                        order2.GetByKey(worDocEntry);
                        order2.Cancel();
                    }
                    catch (Exception ex)
                    {
                        resoult.Add(new Error(String.Format("Canceling Wor {0} :{1}", worDocEntry, ex.Message)));
                    }
                }
                // Counts every MOR attempted, including failed ones. The progress text therefore
                // stays right even when ProgressNext was skipped for an earlier failure: the third
                // MOR of ten shows "3/10".
                int progress = 0;
                foreach (int morDocEntry in unsynchronizedMORs)
                {
                    progress++;
                    // Each MOR gets a new synchronizer built from its key alone, an empty
                    // SynchronizedSalesOrder and allMorsSynchronisation set to true. That flag
                    // skips the per-MOR reference clean-up and duplicate cancelling, which were
                    // already done in bulk above. An exception is recorded as "<DocEntry>
                    // <message>".
                    try { new ProductionOrderSynchronizer(Token, morDocEntry).Synchronize(BoProductionOrderOriginEnum.bopooManual, Token,
                        new ProductionPlaning.ManufacturingOrder.ManufacturingOrder.SynchronizedSalesOrder(), true); if (isInGui) ProgressNext(progress); }
                    catch (Exception ex)
                    {
                        resoult.Add(new Error(String.Format("{0} {1}", morDocEntry, ex.Message)));
                    }
                }
            }
            finally
            {
                // Stops and disposes the progress bar even when an exception escapes the loops, so
                // the shared static field is left null for the next run.
                if (isInGui) UI_StopProgress();
            }
            return resoult;
        }

        /// <summary>
        /// Synchronises one MOR and reports problems in the returned Result instead of throwing
        /// them. A docEntry of 0 or less returns an empty Result without doing any work.
        /// </summary>
        internal static Result SynchronizeManufacturingOrder(string token, int docEntry)
        {
            Result resoult = new Result();
            if (docEntry > 0)
            {
                int retVal = 0;
                try
                {
                    IManufacturingOrder udo = Core.Factory.UdoFactoryClass.CreateDocument(token, ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
                    // GetByKey returns a nonzero value on failure. In that case an error naming
                    // the DocEntry is returned and no synchronisation is attempted.
                    if (udo.GetByKey(docEntry.ToString()) != 0)
                    {
                        resoult.Add(new Error(String.Format("Manufacturing Order retriving failure. DocEntry {0}", docEntry)));
                        return resoult;
                    }

                    // Uses the constructor that takes the loaded MOR, so the instance Synchronize
                    // reuses this object instead of loading it again.
                    var sync = new ProductionOrderSynchronizer(token, udo);
                    // Sales order data taken from the MOR. Synchronize compares it with the
                    // production order's OriginNum and CardCode to decide whether the sales
                    // reference has changed.
                    var salesOrderData = (udo as ManufacturingOrder).GetSalesOrderData();

                    retVal = sync.Synchronize((udo as ManufacturingOrder).ProductionOrderOriginType, token, salesOrderData);
                    // Return codes 0 and -200 are not reported. Any other code is put into the
                    // translated error message; for example -100, returned when the MOR status is
                    // not handled.
                    if (retVal != 0 && retVal != -200)
                    {
                        resoult.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrder_SynchronizationError", retVal)));
                    }
                }
                catch (Exception ex)
                {
                    resoult.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrder_SynchronizationException", ex.Message)));
                }
            }
            return resoult;
        }

        private static void UI_ShowStartMessage(int count)
        {
            // Shows the translated start message with the number of MORs as a medium-duration
            // warning in the client status bar.
            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_MOR_WOR_Sync_Start", count), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
        }

        private static void UI_StartProgress(int count)
        {
            // Replaces whatever the shared field held before. Its maximum is the count passed in,
            // which ProgressNext later reads back as Max.
            progressBarManager = new CylaLia.Core.UI.ProgressBars.ProgressBarManager(ConnectionHolder.Application, Translation.GetTranslatedMessage("CT_PF_MOR_WOR_Sync_Start"), count);
        }

        private static void ProgressNext(int next)
        {
            // Writes the text before advancing the bar. For next 4 and Max 20 the text is "4/20".
            progressBarManager.SetText(String.Format("{0}/{1}", next, progressBarManager.Max));
            progressBarManager.NextPosition();
        }

        private static void UI_StopProgress()
        {
            // Stops the bar, disposes it and clears the field, in that order, so a later
            // UI_StartProgress always begins with a new bar.
            progressBarManager.Stop();
            progressBarManager.Dispose();
            progressBarManager = null;
        }

              
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manufacturingOrderId">Manufacturing Order Document Entry/Identifier.</param>
        public ProductionOrderSynchronizer(string token, int manufacturingOrderId)
        {
            this.Token = token;
            this.morDocEntry = manufacturingOrderId;
            // With no preloaded MOR, the instance Synchronize loads the MOR itself using
            // morDocEntry.
            this.ManufacturingOrder = null;
        }

        /// <summary>
        /// Takes an already loaded MOR. Its DocEntry becomes the key used by every query, and the
        /// object itself is reused by Synchronize.
        /// </summary>
        public ProductionOrderSynchronizer(string token, IManufacturingOrder manufacturingOrder)
        {
            this.Token = token;
            this.morDocEntry = manufacturingOrder.DocEntry;
            this.ManufacturingOrder = manufacturingOrder;
        }

        /// <summary>
        /// Manufacturing Order Document Entry/Identifier.
        /// </summary>
        public int ManufacturingOrderDocumentEntry
        {
            get { return this.morDocEntry; }
            set { this.morDocEntry = value; }
        }

        public int ProductionOrderDocumentEntry
        {
            get { return this.porDocEntry; }         
        }

        /// <summary>
        /// Anuluje ZP oraz ustawia referencje do MOR w pozycji WOR na 0.
        /// </summary>
        /// <returns>0 - sukces</returns>
        public int Cancel()
        {
            // Checks that the MOR key is valid before anything is loaded. A nonzero result from
            // the validator becomes a DocumentExistingException.
            if (new DocumentExistenceValidator(this.morDocEntry).Validate(Token) != 0)
                throw new DocumentExistingException("Invalid document entry.");

            // The MOR is loaded only to prove it can be retrieved. After the check the object
            // itself is not used.
            IManufacturingOrder morUdo = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
            if (morUdo.GetByKey(this.morDocEntry.ToString()) != 0)
                throw new DocumentRetrievingException("Manufacturing Order retriving failure.", this.morDocEntry);

            // Null when no production order refers to this MOR. In that case nothing is changed
            // and 0 is returned.
            SAPbobsCOM.IProductionOrders prodOrder = this.GetProductionOrderDocument(this.morDocEntry);
            try
            {
                // Closed production orders are left untouched and 0 is returned. Any other status
                // goes through unlinking and then cancelling.
                if (prodOrder != null && prodOrder.ProductionOrderStatus != BoProductionOrderStatusEnum.boposClosed)
                {
                    var userFields = prodOrder.UserFields;
                    var fields = userFields.Fields;
                    var field = fields.Item("U_MnfOrdDocEntry");
                    try
                    {
                        // The reference is cleared and saved before the cancel, so the cancelled
                        // order is no longer linked to the MOR. A failed Update returns -100 and
                        // the cancel is not tried; a failed Cancel returns -200 with the reference
                        // already cleared.
                        field.Value = 0;
                        if (TransactionManager.SingleExecutionWithoutTransaction<int>(() => prodOrder.Update(), this.Token) != 0)
                            return -100;

                        if (TransactionManager.SingleExecutionWithoutTransaction<int>(() => prodOrder.Cancel(), this.Token) != 0)
                            return -200;
                    }
                    finally
                    {
                        // The user-field COM objects are released in the reverse order they were
                        // taken, inside finally, so they are freed on the early returns too.
                        Memory.ReleaseComObject(field);
                        Memory.ReleaseComObject(fields);
                        Memory.ReleaseComObject(userFields);
                    }
                }
            }
            finally
            {
                // Releases the production order COM object on every path, including when prodOrder
                // is null or an exception is thrown.
                Memory.ReleaseComObject(prodOrder);
            }
            return 0;
        }

        /// <summary>
        /// Anuluje ZP oraz ustawia referencje do MOR w pozycji WOR na 0.
        /// </summary>
        /// <returns>0 - sukces</returns>
        public int Cancel(int manufacturingOrderId)
        {
            // Overwrites the instance key, so later calls on the same synchronizer use this MOR.
            this.morDocEntry = manufacturingOrderId;
            return this.Cancel();
        }


        private void SynchronizeDocumentDate(IManufacturingOrder morUdo, SAPbobsCOM.IProductionOrders prodOrder)
        {
            // The configuration is read lazily on the first call and cached in both fields for
            // this instance.
            if (!this.SynchronizeDueDateByRequiredDate.HasValue)
            {
                this.synchDueDate = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_SynchDueDate");
                this.SynchronizeDueDateByRequiredDate = this.synchDueDate.Trim() == "R";
            }

            // When the MOR required date is empty, start and due date both become the posting
            // date, whatever the configuration says.
            if (!IsDateFilled(morUdo.U_RequiredDate))
            {
                prodOrder.StartDate = prodOrder.PostingDate;
                prodOrder.DueDate = prodOrder.PostingDate;
                return;
            }

            // Chooses how the header dates follow the MOR, by the exact configuration string.
            // Values other than "R", "S" and "E" fall through to the posting date.
            switch (this.synchDueDate)
            {
                case "R":
                    // "R": start is the earlier of planned start and required date, or the
                    // required date when no planned start is set; due is always the required date.
                    // Planned start day 5 and required day 10 give start 5 and due 10; planned
                    // start day 12 gives start 10.
                    prodOrder.StartDate = !ProductionOrderSynchronizer.IsDateFilled(morUdo.U_PlannedStartDate) ? morUdo.U_RequiredDate : MinDate(morUdo.U_PlannedStartDate, morUdo.U_RequiredDate);
                    prodOrder.DueDate = morUdo.U_RequiredDate;
                    break;
                case "S":
                    // "S": start and due both become the planned start when it is filled,
                    // otherwise the required date, so the order spans a single day.
                    prodOrder.StartDate = (ProductionOrderSynchronizer.IsDateFilled(morUdo.U_PlannedStartDate) ? morUdo.U_PlannedStartDate : morUdo.U_RequiredDate);
                    prodOrder.DueDate = (ProductionOrderSynchronizer.IsDateFilled(morUdo.U_PlannedStartDate) ? morUdo.U_PlannedStartDate : morUdo.U_RequiredDate);

                    break;
                case "E":
                    // "E": start is computed as for "R". Due is the planned end when it is filled,
                    // otherwise the required date. Planned start day 3, planned end day 8 and
                    // required day 10 give start 3 and due 8.
                    prodOrder.StartDate = (!ProductionOrderSynchronizer.IsDateFilled(morUdo.U_PlannedStartDate) ? morUdo.U_RequiredDate : MinDate(morUdo.U_PlannedStartDate, morUdo.U_RequiredDate));
                    prodOrder.DueDate = ProductionOrderSynchronizer.IsDateFilled(morUdo.U_PlannedEndDate) ? morUdo.U_PlannedEndDate : morUdo.U_RequiredDate;
                    break;
                default:
                    // Unknown configuration value: both dates fall back to the posting date, as
                    // they do when the required date is empty.
                    prodOrder.StartDate = prodOrder.PostingDate;
                    prodOrder.DueDate = prodOrder.PostingDate;
                    break;
            }

        }

        /// <summary>
        /// Wymusza synchornizację pomijając datę synchornizacji zdefiniowaną w konfiguracji.
        /// </summary>
        public void ForceSynchronization(string token, BoProductionOrderOriginEnum originType)
        {
            // Validates and loads the MOR as Cancel does. Unlike Synchronize, there is no check
            // for already synchronised data and no status switch, so the production order is
            // rebuilt on every call.
            if (new DocumentExistenceValidator(this.morDocEntry).Validate(Token) != 0)
                throw new DocumentExistingException("Invalid document entry.");

            IManufacturingOrder morUdo = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
            if (morUdo.GetByKey(this.morDocEntry.ToString()) != 0)
                throw new DocumentRetrievingException("Manufacturing Order retriving failure.", this.morDocEntry);

            (morUdo as ManufacturingOrder).ProductionOrderOriginType = originType;
            // A non-null result means the linked production order exists and is updated in place.
            // Null leads to the branch that creates it.
            SAPbobsCOM.IProductionOrders prodOrder = GetProductionOrderDocument(this.morDocEntry);

            if (prodOrder != null)
            {
                prodOrder = GetProductionOrderDocument(this.morDocEntry);
                // Header dates must be set before SetProductionOrder, because that method keeps
                // component line dates inside the header start and due dates.
                SynchronizeDocumentDate(morUdo, prodOrder);

                // isAdded true tells SetProductionOrder that the order is already stored, so
                // intermediate header changes are saved with Update.
                bool isAdded = true;
                if (SetProductionOrder(Token, prodOrder, morUdo, ref isAdded) != 0)
                    throw new DocumentUpdatingException("Document updating failure.");

                // Cancelled and closed orders are not saved here. SetProductionOrder may still
                // have saved intermediate header changes with its own Update calls.
                if (prodOrder.ProductionOrderStatus != BoProductionOrderStatusEnum.boposCancelled &&
                    prodOrder.ProductionOrderStatus != BoProductionOrderStatusEnum.boposClosed)
                    if (TransactionManager.SingleExecutionWithoutTransaction<bool>(() => prodOrder.Update() != 0, token))
                    {
                        int retVal = ConnectionHolder.GetCompany(Token).GetLastErrorCode();
                        throw new DocumentUpdatingException(String.Format("Production Order updating failure: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                    }
            }
            else
            {
                // Creates the product tree from the MOR items when the MOR item has none. The tree
                // code then becomes the header item of the new order.
                var prodTree = this.GetProductTree(morUdo, Token);

                prodOrder = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oProductionOrders) as SAPbobsCOM.IProductionOrders;
                prodOrder.ItemNo = prodTree.TreeCode;
                prodOrder.UserFields.Fields.Item("U_MnfOrdDocEntry").Value = this.morDocEntry;
                // Provisional quantity; SetProductionOrder replaces it with the MOR remaining
                // quantity.
                prodOrder.PlannedQuantity = morUdo.U_Quantity;

                // The production order series is looked up from the MOR series through the series
                // configuration.
                prodOrder.Series = CylaLia.ProcessForce.API.Tools.SeriesConfiguration.SeriesConfigurationManager.GetProductionOrderSeries(Token, morUdo.Series.ToString());

                SynchronizeDocumentDate(morUdo, prodOrder);

                prodOrder.Warehouse = morUdo.U_Warehouse;

                // isAdded false lets SetProductionOrder add the order itself when it has to change
                // the header item. The flag it sets back decides whether the Add below is still
                // needed.
                bool isAdded = false;
                if (SetProductionOrder(Token, prodOrder, morUdo, ref isAdded) != 0)
                    throw new DocumentUpdatingException("Document updating failure.");

                if (!isAdded)
                {
                    TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        if (prodOrder.Add() != 0)
                            throw new DocumentCreatingException(String.Format(Translation.GetTranslatedMessage("CT_PF_ProductionOrderCreatingFailure"), ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                    }
                    , token);
                    isAdded = true;
                }
                // Reloads the stored order by its MOR reference and repeats dates and
                // SetProductionOrder with isAdded now true, so status mapping runs. A final Update
                // then saves the result.
                prodOrder = GetProductionOrderDocument(this.morDocEntry);
                SynchronizeDocumentDate(morUdo, prodOrder);

                if (SetProductionOrder(Token, prodOrder, morUdo, ref isAdded) != 0)
                    throw new DocumentUpdatingException("Document updating failure.");

                TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    if (prodOrder.Update() != 0)
                        throw new DocumentUpdatingException(String.Format("Production Order updating failure: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                }
                , Token);
            }
        }

        /// <summary>
        /// Reads OriginNum and CardCode from OWOR where U_MnfOrdDocEntry equals morId. Returns true
        /// when a found sales order differs in DocumentId or business partner code, or when no
        /// sales order is found but the production order still carries an OriginNum above 0. For
        /// example, OriginNum 57 against DocumentId 58 gives true; OriginNum 0 with IsFound false
        /// gives false.
        /// </summary>
        private bool IsProductionOrderSalesOrderDataUpdateNeeded(int morId, ProductionPlaning.ManufacturingOrder.ManufacturingOrder.SynchronizedSalesOrder syncSalesOrder)
        {
            int oldSalesOrderId = 0;
            string oldBusinessPartnerId = "";

            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OWOR";
            qm.SetSimpleResultFields(new string[] { "OriginNum", "CardCode" });
            qm.SetSimpleWhereFields(new string[] { "U_MnfOrdDocEntry" });

            using (var record = qm.ExecuteSimpleParameters(Token, morId))
            {
                if (record.RecordCount == 0)
                {
                    oldSalesOrderId = 0;
                    oldBusinessPartnerId = "";
                }
                oldSalesOrderId = record.Fields.Item("OriginNum").Value;

                oldBusinessPartnerId = record.Fields.Item("CardCode").Value;
            }

            if (syncSalesOrder.IsFound)
            {
                if (oldSalesOrderId != syncSalesOrder.DocumentId)
                    return true;
                if (oldBusinessPartnerId != syncSalesOrder.BusinessPartnerCode)
                    return true;

            }
            else if(oldSalesOrderId>0)
            {
                return true;
            }
            
            return false;
            
        }

        /// <summary>
        /// Wykonuje synchornizację pomiędzy MOR i ZP.
        /// </summary>
        /// <returns>0 - sukces; -100 - nieobsługiwany status MOR</returns>
        public int Synchronize(BoProductionOrderOriginEnum originType, string Token, ProductionPlaning.ManufacturingOrder.ManufacturingOrder.SynchronizedSalesOrder syncSalesOrder,bool allMorsSynchronisation=false)
        {
            // In a single-MOR call, production orders with issued items that point to this MOR are
            // unlinked here. The batch caller has already done this for all MORs.
            if (!allMorsSynchronisation)
                RemoveMorReferenceAtWorDocumentsWhichHaveIssuedItems(Token, morDocEntry);

            if (new DocumentExistenceValidator(morDocEntry).Validate(Token) != 0)
                throw new DocumentExistingException("Invalid document entry.");

            // dodanie tego warunku ma na celu wyeliminowanie powtarzającej się synchonizacji
            if (!allMorsSynchronisation)
                RemoveDuplicatedOfSynchronisationSingleMor(Token, morDocEntry);

            // dodatkowe warunki są po to, aby nie tracić czasu na synchronizację kodu (wystarczy zmiana na statusy - sprawdzane później)
            if (!IsProductionOrderSalesOrderDataUpdateNeeded(morDocEntry, syncSalesOrder) &&
                QueryManager.ExecuteSimpleQuery<int>(Token, "CT_PF_GetUnsynchronizedMOR_WOR", "MORXDocEntry", "MORXDocEntry", morDocEntry) != morDocEntry)
                return 0; // jeżeli dane są już synchroniczne to nie synchronizujemy

            IManufacturingOrder morUdo = null;
            // Reuses the MOR given to the constructor when there is one. Otherwise it loads the
            // MOR by key and throws if loading fails.
            if (this.ManufacturingOrder == null)
            {
                morUdo = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
                if (morUdo.GetByKey(morDocEntry.ToString()) != 0)
                    throw new DocumentRetrievingException("Manufacturing Order retriving failure.", morDocEntry);
            }
            else
                morUdo = this.ManufacturingOrder;

            (morUdo as ManufacturingOrder).ProductionOrderOriginType = originType;

            IProductionOrders prodOrder = null;

            // The first sales order line of the MOR supplies the sales order DocEntry.
            // UdpateSalesReference ignores values of 0 or less.
            morUdo.SalesOrders.SetCurrentLine(0);
            int salesOrderDocEntry = morUdo.SalesOrders.U_DocEntry;

            // Open statuses create or update the production order, Closed only updates an existing
            // one, and any other status returns -100 without changes.
            switch (morUdo.U_Status)
            {
                case ManufacturingOrderStatus.NotScheduled:
                case ManufacturingOrderStatus.Scheduled:
                case ManufacturingOrderStatus.Released:
                case ManufacturingOrderStatus.Started:
                case ManufacturingOrderStatus.Finished:

                    // Null here means no production order links to this MOR yet, so one is built
                    // from the product tree, saved and reloaded before the common update below.
                    prodOrder = GetProductionOrderDocument(morDocEntry);
                    if (prodOrder == null)
                    {
                        SAPbobsCOM.IProductTrees prodTree = this.GetProductTree(morUdo, Token);
                        prodOrder = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oProductionOrders) as SAPbobsCOM.IProductionOrders;
                        prodOrder.ItemNo = prodTree.TreeCode;
                        // The sales reference is set before the first save, so the order is
                        // created with the customer and origin entry from the sales order.
                        UdpateSalesReference(ref prodOrder, salesOrderDocEntry);
                        prodOrder.UserFields.Fields.Item("U_MnfOrdDocEntry").Value = this.morDocEntry;
                        prodOrder.Series = CylaLia.ProcessForce.API.Tools.SeriesConfiguration.SeriesConfigurationManager.GetProductionOrderSeries(Token, morUdo.Series.ToString());
                        SynchronizeDocumentDate(morUdo, prodOrder);
                        prodOrder.Warehouse = morUdo.U_Warehouse;
                        // The order is not stored yet, so SetProductionOrder may add it when it
                        // changes the header item. Its status mapping is skipped in that case.
                        bool isAdded = false;
                        if (SetProductionOrder(Token, prodOrder, morUdo, ref isAdded) != 0)
                            throw new DocumentUpdatingException("Document updating failure.");
                        // The planned quantity is set from the product tree quantity after
                        // SetProductionOrder has already applied the MOR remaining quantity. This
                        // value is the one the Add below saves.
                        prodOrder.PlannedQuantity = prodTree.Quantity;
                        var wasReleased = false;
                        // A Released order is switched to Planned for the Add and set back to
                        // Released with a separate Update after the reload.
                        if (prodOrder.ProductionOrderStatus == BoProductionOrderStatusEnum.boposReleased)
                        {
                            wasReleased = true;
                            prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposPlanned;
                        }
                        if (!isAdded)
                        {
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Add() != 0)
                                    throw new DocumentCreatingException(String.Format(Translation.GetTranslatedMessage("CT_PF_ProductionOrderCreatingFailure"), ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                            }
                            , Token);
                            isAdded = true;
                            // Reloads by MOR reference, so later steps work on the stored object.
                            // This also refreshes ProductionOrderDocEntry.
                            prodOrder = GetProductionOrderDocument(this.morDocEntry);
                        }
                        if (wasReleased)
                        {
                            prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposReleased;
                            if (TransactionManager.SingleExecutionWithoutTransaction<int>(() => prodOrder.Update(), Token) != 0)
                            {
                                string lastErrorMessage = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                                throw new DocumentRetrievingException(string.Format("Production Order could not be added. {0}", lastErrorMessage));
                            }
                        }
                        if (prodOrder == null)
                            throw new DocumentRetrievingException("Production Order retriving failure.");

                    }
                    // New and existing orders both end up here: sales reference, header dates and
                    // SetProductionOrder with isAdded true, so the MOR status is mapped, followed
                    // by one final Update.
                    UdpateSalesReference(ref prodOrder, salesOrderDocEntry);
                    SynchronizeDocumentDate(morUdo, prodOrder);

                    bool isAddedx = true;
                    if (SetProductionOrder(Token, prodOrder, morUdo, ref isAddedx) != 0)
                        throw new DocumentUpdatingException("Document updating failure.");

                    // Errors on the final save are thrown as DocumentUpdatingException carrying
                    // the DI last error description.
                    TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        if (prodOrder.Update() != 0)
                        {
                            ConnectionHolder.GetCompany(Token).GetLastErrorCode();
                            throw new DocumentUpdatingException(String.Format("Production Order updating failure: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                        }
                    }

                        , Token);

                    return 0;

                case ManufacturingOrderStatus.Closed:
                    // A closed MOR only refreshes the sales reference and lines of an existing
                    // order; header dates are not recomputed. When no order exists, 0 is returned.
                    prodOrder = GetProductionOrderDocument(this.morDocEntry);
                    if (prodOrder != null)
                    {
                        UdpateSalesReference(ref prodOrder, salesOrderDocEntry);

                        var isAdded = true;
                        // The return value is not checked here. SetProductionOrder throws on
                        // failure and otherwise returns 0.
                        SetProductionOrder(Token, prodOrder, morUdo, ref isAdded);

                        TransactionManager.SingleExecutionWithoutTransaction(() =>
                        {
                            if (prodOrder.Update() != 0)
                                throw new DocumentUpdatingException(String.Format("Production Order updating failure: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                        }

                            , Token);
                    }
                    return 0;

                default:
                    // Any other MOR status leaves the production order untouched and is reported
                    // to callers as -100.
                    return -100;
            }
        }

        /// <summary>
        /// Reads the sales order from ORDR by DocEntry. Nothing changes when the DocEntry is 0 or
        /// less, when no row is found, or when the production order already has a sales-order
        /// origin. Otherwise it sets the origin entry and copies the customer code from CardCode.
        /// </summary>
        private void UdpateSalesReference(ref IProductionOrders prodOrder, int salesOrderDocEntry)
        {
            if (salesOrderDocEntry > 0)
            {

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "ORDR";
                qm.SetSimpleResultFields(new string[] { "DocNum", "CardCode", "DocStatus" });
                qm.SetSimpleWhereFields(new string[] { "DocEntry" });

                using (var record = qm.ExecuteSimpleParameters(Token, salesOrderDocEntry))
                {
                    if (record.RecordCount == 0 || prodOrder.ProductionOrderOrigin == BoProductionOrderOriginEnum.bopooSalesOrder) return;

                    prodOrder.ProductionOrderOriginEntry = salesOrderDocEntry;
                    prodOrder.CustomerCode = record.Fields.Item("CardCode").Value.ToString();
                }
            }

        }

        /// <summary>
        /// Gets the map from MOR key to duplicated production order keys and cancels every order
        /// listed for this MOR. Any exception is replaced by a DocumentUpdatingException that
        /// carries the DI last error description.
        /// </summary>
        private void RemoveDuplicatedOfSynchronisationSingleMor(string token, int morDocEntry)
        {
            try
            {
                Dictionary<int, List<int>> loseInSyncDocuments = Queries.Query.TechnologyQueries.GetDoubledUnsynchronizedMOR_WORTuple(Token);
                if (loseInSyncDocuments.ContainsKey(morDocEntry))
                {
                    foreach (int worDocEntry in loseInSyncDocuments[morDocEntry])
                    {
                        var order2 =
                            ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oProductionOrders)
                                as ProductionOrders;
                        order2.GetByKey(worDocEntry);
                        // The return code of Cancel is not checked, so only exceptions stop the
                        // loop.
                        order2.Cancel();
                    }

                }
            }
            catch (Exception)
            {
                throw new DocumentUpdatingException(String.Format("Production Order updating failure: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
            }

        }

        /// <summary>
        /// Single-MOR variant: when the query for production orders with issued items linked to
        /// docEntry returns rows, it loads the order in the first row, sets its MOR reference to 0
        /// and updates it.
        /// </summary>
        private static void RemoveMorReferenceAtWorDocumentsWhichHaveIssuedItems(string Token, int docEntry)
        {
            try
            {
                var lista = new List<int>();
                using (var rec = new BaseTechnologyQueries().GetProductionOrdersThatHaveIssuedItems(Token, docEntry))
                {
                    if (rec.RecordCount > 0)
                    {
                        rec.MoveFirst();


                        var order = ConnectionHolder.Company.GetBusinessObject(BoObjectTypes.oProductionOrders) as ProductionOrders;
                        order.GetByKey(rec.Fields.Item("DocEntry").Value);
                        order.UserFields.Fields.Item("U_MnfOrdDocEntry").Value = 0;
                        TransactionManager.SingleExecutionWithoutTransaction(
                            () =>
                            {
                                // The Update result is not checked. Only exceptions are turned
                                // into DocumentUpdatingException.
                                order.Update();
                            }
                            , Token);
                    }
                }
            }
            catch (Exception)
            {
                throw new DocumentUpdatingException(String.Format("Production Order updating failure: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
            }

        }

        /// <summary>
        /// Batch variant: clears the MOR reference on every production order the query returns as
        /// having issued items.
        /// </summary>
        private static void RemoveMorReferenceAtWorDocumentsWhichHaveIssuedItems(string Token)
        {
            try
            {
                var lista = new List<int>();
                // All keys are copied into the list and the recordset is disposed before any order
                // is changed.
                using (var rec = new BaseTechnologyQueries().GetProductionOrdersThatHaveIssuedItems(Token))
                {
                    if (rec.RecordCount > 0)
                    {
                        rec.MoveFirst();
                        for (int i = 0; i < rec.RecordCount; i++)
                        {
                            lista.Add(rec.Fields.Item("DocEntry").Value);
                            rec.MoveNext();
                        }
                    }
                }
                if (lista.Count > 0)
                {
                    // Each order is loaded, unlinked and updated in turn. An exception stops the
                    // loop and leaves the remaining orders linked.
                    for (var i = 0; i < lista.Count; i++)
                    {
                        var order =
                            ConnectionHolder.Company.GetBusinessObject(BoObjectTypes.oProductionOrders) as ProductionOrders;
                        order.GetByKey(lista[i]);
                        order.UserFields.Fields.Item("U_MnfOrdDocEntry").Value = 0;
                        TransactionManager.SingleExecutionWithoutTransaction(
                            () =>
                            {
                                order.Update();
                            }
                            , Token);
                    }
                }
            }
            catch (Exception)
            {
                throw new DocumentUpdatingException(String.Format("Production Order updating failure: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
            }
        }


        /// <summary>
        /// Wykonuje synchornizację pomiędzy MOR i ZP.
        /// </summary>
        /// <returns>0 - sukces; -100 - nieobsługiwany status MOR</returns>
        public int Synchronize(int morDocEntry, BoProductionOrderOriginEnum originType, string Token, ProductionPlaning.ManufacturingOrder.ManufacturingOrder.SynchronizedSalesOrder syncSalesOrder)
        {
            // Overwrites the instance key before delegating, so the same synchronizer can be
            // reused for several MORs.
            this.morDocEntry = morDocEntry;
            return this.Synchronize(originType, Token, syncSalesOrder);   
        }

        internal static bool IsDateFilled(DateTime date)
        {
            // DateTime.MinValue and DateTime.MaxValue also count as empty, so a date that was
            // never set keeps the header and line date fallbacks in use.
            if (date == DateTime.MinValue || date == DateTime.MaxValue || date.Year == 1899)
                // 1899 bo SBO mapuje datę NULL na 30.12.1899
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns the earlier date, and date2 when both are equal. For day 3 and day 7 the result
        /// is day 3.
        /// </summary>
        internal static DateTime MinDate(DateTime date1, DateTime date2)
        {
            if (date1.CompareTo(date2) >= 0)
                return date2;
            else
                return date1;
        }

        /// <summary>
        /// Only acts when the MOR item differs from the production order item. It sets the
        /// in-memory status to Planned and runs a parameterised UPDATE on OWOR that writes status
        /// 'P' and the new item code to rows linked to docId that still have the old item.
        /// Exceptions are swallowed.
        /// </summary>
        private void SetProductionOrderItemCode(ref SAPbobsCOM.IProductionOrders prodOrder, string morItemCode, string worItemCode, int docId)
        {
            if (morItemCode != worItemCode)
            {
                try
                {
                    prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposPlanned;

                    QueryManager qm = new QueryManager();
                    qm.CommandText =
                        "UPDATE \"OWOR\" SET \"Status\" = N\'P\', \"ItemCode\" = @NewItemCode WHERE \"U_MnfOrdDocEntry\" = @DocId AND \"ItemCode\" = @OldItemCode";
                    qm.AddParameter("DocId", docId);
                    qm.AddParameter("NewItemCode", morItemCode);
                    qm.AddParameter("OldItemCode", worItemCode);
                    // The command is executed only for its side effect; the returned object is
                    // disposed straight away.
                    using (qm.Execute(Token))
                    {
                    }

                }
                catch { }
            }
        }

                
        private string GetFinalComponent(string token, string headerWarehouse)
        {
            if(QueryManager.ExecuteSimpleQuery<string>(token, "OADM", "MltpBrnchs").ToString()=="Y" )
            {
                return new API.Queries.MRP.MRPBaseQueries().GetDefaultFinalComponent(token, headerWarehouse);
            }
            else
            {
                return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_MrpHrItemCode");
            }
        }

        /// <summary>
        /// Same branch rule as GetFinalComponent, but reads U_MrpCoProdItemCode. SetProductionOrder
        /// uses it as the fallback line item when no MOR line qualifies.
        /// </summary>
        private string GetComponent(string token, string headerWarehouse)
        {
            if (QueryManager.ExecuteSimpleQuery<string>(token, "OADM", "MltpBrnchs").ToString() == "Y")
            {
                return new API.Queries.MRP.MRPBaseQueries().GetDefaultComponent(token, headerWarehouse);
            }
            else
            {
                return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_MrpCoProdItemCode");
            }
        }

        /// <summary>
        /// Copies the MOR onto the production order: it first switches the header item between the
        /// final component and the MOR item, saving those steps itself, then rebuilds all lines and
        /// sets quantities and status. The last changes are left unsaved for the caller, except for
        /// the Released-then-Closed save. isAdded is set to true whenever this method adds the
        /// order.
        /// </summary>
        private int SetProductionOrder(string Token, SAPbobsCOM.IProductionOrders prodOrder, IManufacturingOrder morUdo, ref bool isAdded)
        {
            // An empty result skips the header switching and simply sets the header item to the
            // MOR item.
            var itemCode = this.GetFinalComponent(Token, morUdo.U_Warehouse);

            if (!string.IsNullOrEmpty(itemCode))
            {
                int amountDecimals = QueryManager.ExecuteSimpleQuery<int>(Token, "OADM", "QtyDec");
                // Remaining quantity is MOR quantity minus actual quantity, passed through
                // ItemUtils.FloorValueToPrecision with OADM.QtyDec as the precision.
                decimal qty = ItemUtils.FloorValueToPrecision(((decimal)morUdo.U_Quantity - (decimal)morUdo.U_ActualQty), amountDecimals);
                // With nothing left to produce, the header is switched to the final component. A
                // Released order is first saved as Planned, then the item is changed and saved,
                // then Released is restored, each step using Update or Add according to isAdded.
                if (qty <= 0 && prodOrder.ItemNo != itemCode)
                {
                    var wasReleased = false;
                    if (prodOrder.ProductionOrderStatus == BoProductionOrderStatusEnum.boposReleased)
                    {
                        wasReleased = true;
                        prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposPlanned;
                        if (isAdded)
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Update() != 0)
                                    throw new DocumentUpdatingException(String.Format("Changing state to planned for a while exception. {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));

                            }, Token);
                        else
                        {
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Add() != 0)
                                    throw new DocumentUpdatingException(String.Format("Changing state to planned for a while exception. {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                            }, Token);
                            isAdded = true;
                        }
                    }

                    // After this save the order is stored, so isAdded is true for the rest of the
                    // method.
                    prodOrder.ItemNo = itemCode;

                    if (isAdded)
                        TransactionManager.SingleExecutionWithoutTransaction(() =>
                        {
                            if (prodOrder.Update() != 0)
                                throw new DocumentUpdatingException(String.Format(
                                    "Changing dummy header updating error. {0}",
                                    ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                        }, Token);
                    else
                    {
                        TransactionManager.SingleExecutionWithoutTransaction(() =>
                        {
                            if (prodOrder.Add() != 0)
                                throw new DocumentUpdatingException(String.Format(
                                    "Changing dummy header updating error. {0}",
                                    ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                        }, Token);
                        isAdded = true;
                    }

                    if (wasReleased)
                    {
                        prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposReleased;

                        if (isAdded)
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Update() != 0)
                                    throw new DocumentUpdatingException(string.Format("Changing state to planned for a while exception. {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                            }, Token);
                        else
                        {
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Update() != 0)
                                    throw new DocumentUpdatingException(string.Format("Changing state to planned for a while exception. {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                            }, Token);
                            isAdded = true;
                        }
                    }
                }
                else if ((morUdo.U_Quantity - morUdo.U_ActualQty) > 0 && (prodOrder.ItemNo == itemCode || prodOrder.ItemNo != morUdo.U_ItemCode))
                {
                    var wasReleased =
                        prodOrder.ProductionOrderStatus == BoProductionOrderStatusEnum.boposReleased;
                    if (wasReleased)
                    {
                        prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposPlanned;
                        if (isAdded)
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Update() != 0)
                                    throw new DocumentUpdatingException(String.Format("Changing state to planned for a while exception. {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));

                            }, Token);
                        else
                        {
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Add() != 0)
                                    throw new DocumentUpdatingException(String.Format("Changing state to planned for a while exception. {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                            }, Token);
                            isAdded = true;
                        }
                    }
                    var itemToBeChanged = morUdo.U_ItemCode;
                    // The current header item is kept so that SetProductionOrderItemCode can find
                    // the stored row by its old item code.
                    var worItemNo = prodOrder.ItemNo;
                    prodOrder.ItemNo = morUdo.U_ItemCode;
                    if (!string.IsNullOrEmpty(morUdo.U_ItemCode))
                    {
                        var prodTree =
                            ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oProductTrees) as
                                SAPbobsCOM.IProductTrees;
                        // The planned quantity follows the product tree quantity of the MOR item.
                        prodTree.GetByKey(morUdo.U_ItemCode);

                        prodOrder.PlannedQuantity = prodTree.Quantity;

                    }


                    if (isAdded)
                    {
                        // For a stored order, the direct SQL update changes status and item on the
                        // OWOR row before the DI Update saves the object.
                        SetProductionOrderItemCode(ref prodOrder, itemToBeChanged, worItemNo, morUdo.DocEntry);
                        TransactionManager.SingleExecutionWithoutTransaction(() =>
                        {
                            if (prodOrder.Update() != 0)
                                throw new DocumentUpdatingException(String.Format(
                                    "Changing dummy header updating error. {0}",
                                    ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                        }, Token);
                    }
                    else
                    {
                        TransactionManager.SingleExecutionWithoutTransaction(() =>
                        {
                            if (prodOrder.Add() != 0)
                                throw new DocumentUpdatingException(String.Format(
                                    "Changing dummy header updating error. {0}",
                                    ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                        }, Token);
                        isAdded = true;
                    }

                    if (wasReleased)
                    {
                        prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposReleased;
                        if (isAdded)
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Update() != 0)
                                    throw new DocumentUpdatingException(String.Format("Changing state to planned for a while exception. {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                            }, Token);
                        else
                        {
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                if (prodOrder.Add() != 0)
                                    throw new DocumentUpdatingException(String.Format("Changing state to planned for a while exception. {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                            }, Token);
                            isAdded = true;
                        }
                    }

                }
            }
            else
                prodOrder.ItemNo = morUdo.U_ItemCode;


            // The MOR header item; coproduct and scrap lines carrying this item are not added.
            string itemFinalComponent = morUdo.U_ItemCode;

            IProductionOrders_Lines lines = prodOrder.Lines;
            // Deletes every existing line from the last index to the first, so that the lines are
            // rebuilt from the MOR on each synchronisation.
            for (int i = lines.Count - 1; i >= 0; i--)
            {
                lines.SetCurrentLine(i);
                lines.Delete();
            }


            prodOrder.ProductionOrderType = BoProductionOrderTypeEnum.bopotStandard;

            int itemsDecimals = UnitConverter.GetQuantityDecimalPrecision(Token);

            // Example: quantity 10 and actual 3.456 with 2 decimals give 6.54 (midpoint rounding
            // away from zero). A result of 0 or less becomes 1, so a fully produced MOR still has
            // planned quantity 1.
            double plannedQty = (double)Math.Round((decimal)morUdo.U_Quantity - (decimal)morUdo.U_ActualQty, itemsDecimals, MidpointRounding.AwayFromZero);
            plannedQty = plannedQty <= 0 ? 1 : plannedQty;

            prodOrder.PlannedQuantity = plannedQty;

            prodOrder.Warehouse = morUdo.U_Warehouse;

            prodOrder.Project = morUdo.U_Project;
            // Remarks are cut to at most 254 characters: a 300-character remark keeps its first
            // 254, a shorter one is kept whole.
            prodOrder.Remarks = morUdo.U_Remarks.Substring(0, Math.Min(morUdo.U_Remarks.Length, 254));

            // Counts lines added from items, coproducts and scraps together. Zero triggers the
            // fallback component line below.
            int ItemsAdded = 0;

            #region MOR Items

            int itemsCount = morUdo.Items.Count;

            // The user-field handles are taken once and reused. The values written before each
            // lines.Add belong to the line being filled.
            var userFields = lines.UserFields;
            var UF_LineNum = userFields.Fields.Item("U_LineNum");
            var UF_ItemLineType = userFields.Fields.Item("U_ItemType");

            for (int i = 0; i < itemsCount; i++)
            {
                morUdo.Items.SetCurrentLine(i);
                // Remaining component quantity: result 5 and actual 2 give 3. Only lines with a
                // positive remainder and an item code are added, so fully issued components drop
                // out.
                double plannedItemQty = (double)Math.Round((decimal)morUdo.Items.U_Result - (decimal)morUdo.Items.U_ActualQty, itemsDecimals, MidpointRounding.AwayFromZero);
                if (!string.IsNullOrEmpty(morUdo.Items.U_ItemCode))
                {
                    if (plannedItemQty > 0)
                    {
                        ItemsAdded++;
                        lines.ItemNo = morUdo.Items.U_ItemCode;
                        string itemType = ItemUtils.GetItemManageType(Token, morUdo.Items.U_ItemCode);
                        // For item type "S" with some quantity already issued, base quantity is 0
                        // and the remainder goes into additional quantity. With nothing issued,
                        // base is the MOR line quantity and planned is rounded up, so 2.3 becomes
                        // 3.
                        if (itemType == "S")
                        {
                            if (plannedItemQty < 0)
                            {
                                lines.BaseQuantity = morUdo.Items.U_Quantity;
                                lines.AdditionalQuantity = 0;
                                lines.PlannedQuantity = Math.Ceiling(Math.Abs(morUdo.U_Quantity));
                            }else if(plannedItemQty>=0 && morUdo.Items.U_ActualQty>0)
                            {
                                lines.BaseQuantity = 0;
                                lines.AdditionalQuantity = Math.Abs(plannedItemQty);
                                lines.PlannedQuantity = Math.Abs(plannedItemQty);
                            }
                            else if (plannedItemQty >= 0 && morUdo.Items.U_ActualQty <= 0)
                            {
                                lines.BaseQuantity = morUdo.Items.U_Quantity;
                                lines.AdditionalQuantity = 0; ;
                                lines.PlannedQuantity = Math.Ceiling(Math.Abs(plannedItemQty));

                            }
                        }
                        else
                        {
                            // For other item types the rounded remainder is used as is.
                            if (plannedItemQty <= 0)
                                lines.PlannedQuantity = 1;
                            else
                                lines.PlannedQuantity = plannedItemQty;
                        }

                        lines.Warehouse = morUdo.Items.U_WhsCode;
                        lines.Project = morUdo.Items.U_Project;

                        // Item types "S" and "B" are always issued manually; other items use
                        // manual issue for "M" and backflush for any other value.
                        if (itemType == "S" || itemType == "B")
                        {
                            lines.ProductionOrderIssueType = BoIssueMethod.im_Manual;
                        }
                        else
                        {
                            lines.ProductionOrderIssueType = morUdo.Items.U_IssueType == "M" ? BoIssueMethod.im_Manual : BoIssueMethod.im_Backflush;
                        }

                        // A line start date is kept only inside the header start and due dates,
                        // otherwise the header start is used. With header days 1 to 10, a line
                        // start on day 0 becomes day 1.
                        if (morUdo.Items.U_StartDate >= prodOrder.StartDate && morUdo.Items.U_StartDate <= prodOrder.DueDate)
                        {
                            lines.StartDate = morUdo.Items.U_StartDate;
                        }
                        else
                        {
                            lines.StartDate = prodOrder.StartDate;
                        }

                        // A line end date is kept only between the line start and the header due
                        // date, otherwise the header due is used, so an end on day 12 becomes day
                        // 10.
                        if (morUdo.Items.U_EndDate <= prodOrder.DueDate && morUdo.Items.U_EndDate >= lines.StartDate)
                        {
                            lines.EndDate = morUdo.Items.U_EndDate;
                        }
                        else
                        {
                            lines.EndDate = prodOrder.DueDate;
                        }



                        // "IT" tags the line as coming from MOR items, and U_LineNum keeps the MOR
                        // line number.
                        UF_ItemLineType.Value = "IT";
                        UF_LineNum.Value = morUdo.Items.U_LineNum;


                        lines.Add();
                    }
                }
            }



            #endregion

            // Coproducts become lines with negative planned quantity. Only lines with a positive
            // remainder and an item other than the MOR header item are added.
            int cpCnt = morUdo.Coproducts.Count;

            for (int i = 0; i < cpCnt; i++)
            {
                morUdo.Coproducts.SetCurrentLine(i);
                double plannedItemQty = (double)Math.Round((decimal)morUdo.Coproducts.U_Result - (decimal)morUdo.Coproducts.U_ActualQty, itemsDecimals, MidpointRounding.AwayFromZero);
                if (!string.IsNullOrEmpty(morUdo.Coproducts.U_ItemCode) && plannedItemQty > 0 && morUdo.Coproducts.U_ItemCode != itemFinalComponent)
                {
                    ItemsAdded++;
                    lines.ItemNo = morUdo.Coproducts.U_ItemCode;
                    string itemType = ItemUtils.GetItemManageType(Token, morUdo.Coproducts.U_ItemCode);
                    // Type "S" remainders are rounded up before being negated, so 2.5 becomes -3;
                    // other types are simply negated, so 2.5 becomes -2.5.
                    if (itemType == "S")
                    {
                        if (plannedItemQty < 0)
                        {
                            lines.PlannedQuantity = Math.Ceiling(Math.Abs((double)morUdo.U_Quantity)) * -1; ;
                        }
                        else
                        {
                            lines.PlannedQuantity = Math.Ceiling(Math.Abs(plannedItemQty)) * -1; ;
                        }
                    }
                    else
                    {
                        if (plannedItemQty <= 0)
                            lines.PlannedQuantity = -1;
                        else
                            lines.PlannedQuantity = plannedItemQty * -1;
                    }

                    lines.Warehouse = morUdo.Coproducts.U_WhsCode;
                    lines.Project = morUdo.Coproducts.U_Project;

                    if (itemType == "S" || itemType == "B")
                    {
                        lines.ProductionOrderIssueType =
                            BoIssueMethod.im_Manual;
                    }
                    else
                    {
                        lines.ProductionOrderIssueType = morUdo.Coproducts.U_IssueType == "M"
                                                               ? BoIssueMethod.im_Manual
                                                               : BoIssueMethod.im_Backflush;
                    }

                    if (morUdo.Coproducts.U_StartDate >= prodOrder.StartDate &&
                        morUdo.Coproducts.U_StartDate <= prodOrder.DueDate)
                    {
                        lines.StartDate = morUdo.Coproducts.U_StartDate;
                    }
                    else
                    {
                        lines.StartDate = prodOrder.StartDate;
                    }

                    if (morUdo.Coproducts.U_EndDate <= prodOrder.DueDate &&
                        morUdo.Coproducts.U_EndDate >= lines.StartDate)
                    {
                        lines.EndDate = morUdo.Coproducts.U_EndDate;
                    }
                    else
                    {
                        lines.EndDate = prodOrder.DueDate;
                    }




                    // "CP" tags coproduct lines, again with the MOR line number.
                    UF_ItemLineType.Value = "CP";
                    UF_LineNum.Value = morUdo.Coproducts.U_LineNum;

                    lines.Add();
                }
            }

            // Scraps follow the coproduct rules: negative quantity, the same filter and the same
            // date clamping, tagged "SC".
            int scrCnt = morUdo.Scraps.Count;

            for (int i = 0; i < scrCnt; i++)
            {
                morUdo.Scraps.SetCurrentLine(i);
                double plannedItemQty = (double)Math.Round((decimal)morUdo.Scraps.U_Result - (decimal)morUdo.Scraps.U_ActualQty, itemsDecimals, MidpointRounding.AwayFromZero);
                if (!string.IsNullOrEmpty(morUdo.Scraps.U_ItemCode) && plannedItemQty > 0 && morUdo.Scraps.U_ItemCode != itemFinalComponent)
                {
                    ItemsAdded++;
                    lines.ItemNo = morUdo.Scraps.U_ItemCode;
                    string itemType = ItemUtils.GetItemManageType(Token, morUdo.Scraps.U_ItemCode);
                    if (itemType == "S")
                    {
                        if (plannedItemQty < 0)
                            lines.PlannedQuantity = Math.Ceiling(Math.Abs(morUdo.U_Quantity)) * -1;
                        else
                            lines.PlannedQuantity = Math.Ceiling(Math.Abs(plannedItemQty)) * -1;
                    }
                    else
                    {
                        if (plannedItemQty <= 0)
                            lines.PlannedQuantity = -1;
                        else
                            lines.PlannedQuantity = plannedItemQty * -1;
                    }

                    lines.Warehouse = morUdo.Scraps.U_WhsCode;
                    lines.Project = morUdo.Scraps.U_Project;

                    if (itemType == "S" || itemType == "B")
                    {
                        lines.ProductionOrderIssueType = BoIssueMethod.im_Manual;
                    }
                    else
                    {
                        lines.ProductionOrderIssueType = morUdo.Scraps.U_IssueType == "M" ? BoIssueMethod.im_Manual : BoIssueMethod.im_Backflush;
                    }

                    if (morUdo.Scraps.U_StartDate >= prodOrder.StartDate && morUdo.Scraps.U_StartDate <= prodOrder.DueDate)
                    {
                        lines.StartDate = morUdo.Scraps.U_StartDate;
                    }
                    else
                    {
                        lines.StartDate = prodOrder.StartDate;
                    }

                    if (morUdo.Scraps.U_EndDate <= prodOrder.DueDate && morUdo.Scraps.U_EndDate >= lines.StartDate)
                    {
                        lines.EndDate = morUdo.Scraps.U_EndDate;
                    }
                    else
                    {
                        lines.EndDate = prodOrder.DueDate;
                    }



                    // Here the user fields are fetched through userFields again rather than
                    // through the cached handles; both address the current line.
                    userFields.Fields.Item("U_ItemType").Value = "SC";
                    userFields.Fields.Item("U_LineNum").Value = morUdo.Scraps.U_LineNum;
                    lines.Add();


                }
            }

            // When no MOR line qualified, one fallback line with quantity 1 is added using the
            // item from GetComponent. A missing item raises a translated exception.
            if (ItemsAdded == 0)
            {
                string HrItemCode = GetComponent(Token, morUdo.U_Warehouse);
                lines.ItemNo = HrItemCode;
                if (string.IsNullOrEmpty(lines.ItemNo))
                {
                    throw new Exception(
                        Translation.GetTranslatedMessage(
                            "CT_PF_ProductionOrderCreatingFailureNoDefaultItem"));
                }
                lines.PlannedQuantity = 1;

                string whsCode = QueryManager.ExecuteSimpleQuery<string>(Token, "OITM", "DfltWH", "ItemCode",
                                                                        HrItemCode);

                // The fallback line has an empty item type and line number 0, which keeps it apart
                // from lines that came from the MOR.
                userFields.Fields.Item("U_ItemType").Value = "";
                userFields.Fields.Item("U_LineNum").Value = 0;

                // With multiple branches, the line warehouse becomes the branch default for the
                // MOR warehouse's branch when the item has no default warehouse or its default is
                // in another branch. Without branches, an item with no default warehouse raises an
                // exception.
                if (QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "MltpBrnchs") == "Y")
                {
                    int morBranch = QueryManager.ExecuteSimpleQuery<int>(Token, "OWHS", "BPLid", "WhsCode", morUdo.U_Warehouse);
                    string worWarehouse = QueryManager.ExecuteSimpleQuery<string>(Token, "OITM", "DfltWH", "ItemCode", HrItemCode);

                    if (string.IsNullOrEmpty(worWarehouse))
                    {
                        lines.Warehouse = ItemUtils.GetDefaultItemWarehouseForBranch(Token, morBranch);
                    }
                    else
                    {
                        int worBranch = ItemUtils.GetBranchCode(Token, worWarehouse);
                        if (morBranch != worBranch)
                            lines.Warehouse = ItemUtils.GetDefaultItemWarehouseForBranch(Token, morBranch);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(whsCode))
                    {
                        throw new Exception(String.Format(
                                               Translation.GetTranslatedMessage(
                                                   "CT_PF_ProductionOrderCreatingFailureNoWarehouseSet"), lines.ItemNo));
                    }
                }
            }

            // Status is mapped only for stored orders; a new order keeps its status until the
            // caller saves it.
            if (isAdded)
            {
                bool twice;
                var expectedState = this.GetProductionOrderStatus(morUdo.U_Status, prodOrder.ProductionOrderStatus,
                out twice);

                // A Planned order whose MOR is Closed is first set to Released, with twice set so
                // that it can then be closed.
                if ((int)prodOrder.ProductionOrderStatus == (int)BoProductionOrderStatusEnum.boposPlanned &&
                    expectedState == BoProductionOrderStatusEnum.boposClosed)
                {
                    prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposReleased;
                    twice = true;
                }
                else
                    prodOrder.ProductionOrderStatus = this.GetProductionOrderStatus(morUdo.U_Status, prodOrder.ProductionOrderStatus,
                      out twice);

                 // Saves the Released state, reloads the order by ProductionOrderDocEntry from the
                 // last lookup, then sets Closed for the caller's final Update to save.
                 if (twice)
                {
                    TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        if (prodOrder.Update() != 0)
                            throw new DocumentUpdatingException(String.Format("Changing state to Released before Closing Exception {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                    }, Token);
                    prodOrder.GetByKey(this.ProductionOrderDocEntry);
                    prodOrder.ProductionOrderStatus = BoProductionOrderStatusEnum.boposClosed;
                }
            }


            // Every path that does not throw returns 0.
            return 0;
        }

        /// <summary>
        /// Returns the required date when the line end is empty or later than it, otherwise the
        /// line end. Line end day 12 with required day 10 gives day 10.
        /// </summary>
        private DateTime GetProdLineEndDate(DateTime morLineEndDate, DateTime MorReqDate)
        {

            if (!IsDateFilled(morLineEndDate))
            {
                return MorReqDate;

            }
            else if (morLineEndDate > MorReqDate)
            {
                return MorReqDate;
            }
            return morLineEndDate;

        }

        /// <summary>
        /// Returns the document date when the line start is empty or earlier than it, otherwise the
        /// line start. Line start day 2 with document date day 4 gives day 4.
        /// </summary>
        private DateTime GetProdLineStartDate(DateTime morLineStartDate, DateTime docDate)
        {


            if (!IsDateFilled(morLineStartDate))
            {
                return docDate;

            }
            else if (morLineStartDate < docDate)
            {
                return docDate;
            }
            return morLineStartDate;
        }

        /// <summary>
        /// Returns the requested date when the MOR start is empty or later than it, otherwise the
        /// MOR start.
        /// </summary>
        private DateTime GetProdStartDate(DateTime morStartDate, DateTime WorReqDate)
        {


            if (!IsDateFilled(morStartDate))
            {
                return WorReqDate;

            }
            else if (morStartDate > WorReqDate)
            {
                return WorReqDate;
            }
            return morStartDate;
        }

        /// <summary>
        /// NotScheduled and Scheduled map to Planned; Released, Started and Finished map to
        /// Released. Closed maps to Closed, except that a Planned order maps to Released with
        /// UpdateTwice set. Any other status throws.
        /// </summary>
        private BoProductionOrderStatusEnum GetProductionOrderStatus(ManufacturingOrderStatus morStatus, BoProductionOrderStatusEnum sapstate, out bool UpdateTwice)
        {
            UpdateTwice = false;
            switch (morStatus)
            {
                case ManufacturingOrderStatus.NotScheduled:
                case ManufacturingOrderStatus.Scheduled:
                    return BoProductionOrderStatusEnum.boposPlanned;

                case ManufacturingOrderStatus.Released:
                case ManufacturingOrderStatus.Started:
                case ManufacturingOrderStatus.Finished:
                    return BoProductionOrderStatusEnum.boposReleased;

                case ManufacturingOrderStatus.Closed:
                    if ((int)sapstate == (int)BoProductionOrderStatusEnum.boposPlanned)
                    {
                        UpdateTwice = true;
                        return BoProductionOrderStatusEnum.boposReleased;
                    }
                    else return BoProductionOrderStatusEnum.boposClosed;

                default:
                    throw new InvalidManufacturingOrderStatusException("Invalid status.");
            }

        }


        /// <summary>
        /// Looks up the production order key linked to the MOR, stores it in
        /// ProductionOrderDocEntry and loads that order. Returns null when no row exists or the
        /// load fails; other errors become DocumentRetrievingException. The recordset is cleaned in
        /// finally.
        /// </summary>
        private SAPbobsCOM.IProductionOrders GetProductionOrderDocument(int morDocEntry)
        {
            CTRecordset rs = (new API.Queries.MRP.MRPBaseQueries()).GetProductionOrderDocumentId(Token, morDocEntry);
            try
            {
                if (rs.RecordCount == 0)
                    return null;

                this.ProductionOrderDocEntry = rs.Fields.Item(0).Value;
                SAPbobsCOM.IProductionOrders prodOrder = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oProductionOrders);

                if (prodOrder.GetByKey(this.ProductionOrderDocEntry))
                    return prodOrder;
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new DocumentRetrievingException("Production Order retriving failure.", ex);
            }
            finally
            {
                rs.CleanMemory();
            }
        }

        /// <summary>
        /// When no product tree exists for the MOR item, one is built from the MOR item lines with
        /// the same quantity and issue-method rules as the production order lines and added. The
        /// tree is then loaded by item code, and a failed load throws.
        /// </summary>
        private SAPbobsCOM.IProductTrees GetProductTree(IManufacturingOrder morUdo, string Token)
        {
            SAPbobsCOM.IProductTrees prodTree = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oProductTrees) as SAPbobsCOM.IProductTrees;

            if (!ProductTreeExists(morUdo.U_ItemCode, Token))
            {
                int itemsDecimals = ProcessForce.API.Tools.UnitConverter.GetQuantityDecimalPrecision(Token);

                prodTree.TreeCode = morUdo.U_ItemCode;
                prodTree.Quantity = morUdo.U_Quantity;
                prodTree.TreeType = BoItemTreeTypes.iProductionTree;

                int itemsCount = morUdo.Items.Count;
                SAPbobsCOM.ProductTrees_Lines ptLines = prodTree.Items;

                for (int i = 0; i < itemsCount; i++)
                {
                    morUdo.Items.SetCurrentLine(i);

                    if (!string.IsNullOrEmpty(morUdo.Items.U_ItemCode))
                    {
                        prodTree.Items.ItemCode = morUdo.Items.U_ItemCode;

                        double plannedItemQty = (double)Math.Round((decimal)morUdo.Items.U_Result - (decimal)morUdo.Items.U_ActualQty, itemsDecimals, MidpointRounding.AwayFromZero);

                        if (ItemUtils.GetItemManageType(Token, morUdo.Items.U_ItemCode) == "S")
                        {
                            // For type "S" a negative remainder uses the MOR header quantity
                            // rounded up; otherwise the remainder is rounded up. Other types use 1
                            // for a negative remainder and the remainder itself otherwise.
                            if (plannedItemQty < 0)
                            {
                                ptLines.Quantity = Math.Ceiling(Math.Abs(morUdo.U_Quantity));
                            }
                            else
                            {
                                ptLines.Quantity = Math.Ceiling(Math.Abs(plannedItemQty));
                            }
                        }
                        else
                        {
                            if (plannedItemQty < 0)
                                ptLines.Quantity = 1;
                            else
                                ptLines.Quantity = plannedItemQty;
                        }

                        ptLines.Warehouse = morUdo.Items.U_WhsCode;

                        if (ItemUtils.GetItemManageType(Token, morUdo.Items.U_ItemCode) == "S"
                            || ItemUtils.GetItemManageType(Token, morUdo.Items.U_ItemCode) == "B")
                        {
                            ptLines.IssueMethod = BoIssueMethod.im_Manual;
                        }
                        else
                        {
                            ptLines.IssueMethod = morUdo.Items.U_IssueType == "M" ? BoIssueMethod.im_Manual : BoIssueMethod.im_Backflush;
                        }

                        ptLines.Add();
                    }
                }

                TransactionManager.SingleExecutionWithoutTransaction(() => { if (prodTree.Add() != 0) throw new DocumentCreatingException(String.Format("Product Tree creating failure: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription())); }, Token);
            }

            if (!prodTree.GetByKey(morUdo.U_ItemCode))
                throw new DocumentRetrievingException("Product Tree retriving failure.");

            return prodTree;
        }

        internal static bool ProductTreeExists(string itemCode, string Token)
        {
            // An empty item code is rejected with an exception before any query runs.
            if (string.IsNullOrEmpty(itemCode)) throw new DocumentRetrievingException("Invalid item code.");

            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITT";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "Code" });

                // Exists when OITT has a row whose Code equals the item code. Query errors are
                // wrapped in DocumentRetrievingException.
                using (var record = qm.ExecuteSimpleParameters(Token, itemCode))
                {
                    if (record.RecordCount == 0) return false; else return true;
                }
            }
            catch (Exception ex)
            {
                throw new DocumentRetrievingException("Product Tree checking failure.", ex);
            }
        }
    }
}
