/*
 * Creates Quality Control Test and Test Pool documents from source documents such as goods
 * receipts, invoices, pick receipts, inventory transfers and manufacturing orders. The entry
 * points check the document type and, for manufacturing orders, the configuration and any existing
 * tests, then call GenerateQCTtestDocumentsInternal. That method validates the type and entry and
 * runs a query built from the type's DocumentProperties entry to get item and protocol rows. It
 * multiplies those rows by counter rows into QCTestItemData objects and creates one test, several
 * tests or one pool per object. QCTestItemData lazily loads batch, lot and serial data and takes
 * its transaction type and origin from the shared, lazily built ListOfDocumentProperties table.
 * Outcomes are returned as Result messages and, in a UI connection, also written to the status
 * bar; a separate routine appends missing batch and serial lines to existing tests.
 */
namespace CylaLia.ProcessForce.API.Generators
{
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Exceptions;
    using CylaLia.ProcessForce.API.Core.Factory;
    using CylaLia.ProcessForce.API.Documents.QualityControl;
    using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;
    using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Queries;
    using CylaLia.ProcessForce.API.Tools;
    using CylaLia.Core.Translations;
    using CylaLia.Core.Connection;
    using SAPbouiCOM;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core;

    using PostSharp.Patterns.Diagnostics;

    using ProcessForce.API.Exceptions;

    /// <summary>
    /// Component for Quality Control Test and Quality Control Test Pool documents creation.
    /// </summary>
    public class QCTestDocumentsGenerator
    {
        /// <summary>
        /// The list of supported documents types, for which could be created Quality Control Test automatically.
        /// </summary>
        public static List<string> SupportedAutoCreateTestDocumentsTypes = new List<string>()
        { 
            // Goods Receipt PO
            "20",
        
            // AP Invoice
            "18",
        
            // Pick Receipt
            "CT_PF_PickReceipt",
            
            // Inventory Gen. Entry
            "59",

            // Manufacturing Order
            "CT_PF_ManufacOrd",

            // Manufacturing Order Operation
            "CT_PF_ManufacOrd_Operation",

            // Inventory Transfer
            "67",
        };

        /// <summary>
        /// Backing store for ListOfDocumentProperties; it stays null until that property is first
        /// read, which fills it once and keeps it for the life of the process.
        /// </summary>
        private static List<DocumentProperties> listOfDocumentProperties = null;

        /// <summary>
        /// Generates the Quality Control Test documents.
        /// </summary>
        /// <param name="Token">The execution token.</param>
        /// <param name="DocumentType">Type of the document from which 'Quality Control Test' will be generated.</param>
        /// <param name="DocEntry">The document entry.</param>
        /// <returns>The result of operation.</returns>
        internal static CylaLia.Core.Exceptions.Result GenerateQCTestDocuments(string Token, string DocumentType, int DocEntry)
        {
            // Collects the messages of the internal generator. An exception escaping it, such as
            // the empty-type or non-positive-entry exceptions, is logged and turned into one
            // failure entry instead of being rethrown.
            CylaLia.Core.Exceptions.Result result = new CylaLia.Core.Exceptions.Result();
            try
            {
                // Passes true for auto-create protocols only, the same as
                // GenerateAutoQCTestDocuments, but skips the configuration switch and does not
                // refuse manufacturing order types, which are in the supported list.
                foreach (CylaLia.Core.Exceptions.Error error in GenerateQCTtestDocumentsInternal(Token, DocumentType, DocEntry, true).Errors)
                {
                    result.Add(error);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                // The status bar is written only for a UI (UIDI) connection; other connection types
                // get only the returned Result.
                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_QCT_CreatingQualityControlTestsError"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                // The failure entry carries the document type, entry and exception text, so the
                // caller can tell which source document failed and why.
                result.Add(new CylaLia.Core.Exceptions.Error(Translation.GetTranslatedMessage("CT_PF_QCTestDocumentsGeneratorCreationFailed", DocumentType, DocEntry, ex.Message)));
            }

            return result;
        }

        /// <summary>
        /// Generates the Quality Control Test documents.
        /// </summary>
        /// <param name="Token">The execution token.</param>
        /// <param name="DocumentType">Type of the document from which 'Quality Control Test' will be generated.</param>
        /// <param name="DocEntry">The document entry.</param>
        /// <returns>The result of operation.</returns>
        internal static CylaLia.Core.Exceptions.Result GenerateAutoQCTestDocuments(string Token, string DocumentType, int DocEntry)
        {
            // Unlike GenerateQCTestDocuments, this path first refuses manufacturing order types
            // and then requires the configuration switch read by
            // IsAutoCreateQCTestsDocumentsEnabled before anything is generated.
            CylaLia.Core.Exceptions.Result result = new CylaLia.Core.Exceptions.Result();
            switch (DocumentType)
            {
                // For MOR must be used another function, due to MOR has 2 independent steps
                // may be created QC test for MOR or QC test for Operation(with status created or realized) but not with both
                case "CT_PF_ManufacOrd":
                case "CT_PF_ManufacOrd_Operation":
                    // No generation is attempted for these two types here; the caller gets only
                    // this message and has to use GenerateMORQCTestDocuments, which decides
                    // between the order test and the operation test.
                    result.Add(new CylaLia.Core.Exceptions.Error(null, Translation.GetTranslatedMessage("CT_PF_QCTestDocumentsGeneratorCreationFailedForMORandOperation", DocumentType, DocEntry), true));
                    return result;

                default:
                    // The switch is queried from the configuration table on every call, with no
                    // caching in this class, so a change to it applies to the next call.
                    if (IsAutoCreateQCTestsDocumentsEnabled(Token))
                    {
                        try
                        {
                            // Same internal call as in GenerateQCTestDocuments; messages from each
                            // processed item are copied into this method's Result one by one.
                            foreach (CylaLia.Core.Exceptions.Error error in GenerateQCTtestDocumentsInternal(Token, DocumentType, DocEntry, true).Errors)
                            {
                                result.Add(error);
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.RegisterError(ex.Message, true, ex);
                            if (ConnectionHolder.ConType == ConnectionType.UIDI)
                                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_QCT_CreatingQualityControlTestsError"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                            result.Add(new CylaLia.Core.Exceptions.Error(Translation.GetTranslatedMessage("CT_PF_QCTestDocumentsGeneratorCreationFailed", DocumentType, DocEntry, ex.Message)));
                        }
                    }
                    else
                    {
                        // With the switch off, only this message is returned and no item or
                        // protocol query runs for the document.
                        result.Add(new CylaLia.Core.Exceptions.Error(null, Translation.GetTranslatedMessage("CT_PF_QCTestDocumentsGeneratorAutoCreateIsDisabled", DocumentType, DocEntry), true));
                    }
                    return result;
            }
        }
        
        /// <summary>
        /// Generates the Quality Control Test documents for MOR.
        /// </summary>
        /// <param name="token">The execution token.</param>
        /// <param name="morDocEntry">The manufacturing order entry.</param>
        /// <param name="status">The manufacturing order status.</param>
        /// <returns>true - MOR document requires update, false - no need to update MOR document again.</returns>
        internal static bool GenerateMORQCTestDocuments(string token, int morDocEntry, ManufacturingOrderStatus status, bool documentIsCreated = false)
        {
            // Becomes true only when operation test creation is attempted; a MOR-level test alone
            // leaves it false. Callers use it to know the order must be saved again.
            bool requireMORUpdate = false;

            MorQCTestsInfo morQCTestsInfo;
            // documentIsCreated is passed on as the new-document flag, which lets a required
            // status of Created match even when the passed status is a different one.
            if (CanCreateQCTestsForMOR(token, morDocEntry, status, documentIsCreated, out morQCTestsInfo))
            {
                if (morQCTestsInfo.CanCreateMorQCTest)
                {
                    try
                    {
                        // The Result returned here is not inspected; only exceptions are reported,
                        // by logging and, in a UI connection, the status bar.
                        GenerateQCTtestDocumentsInternal(token, "CT_PF_ManufacOrd", morDocEntry, true);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.RegisterError(ex.Message, true, ex);
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_QCT_CreatingQualityControlTestsError"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    }
                }

                // Checked independently of the MOR-level branch, so one call can create both an
                // order test and an operation test when both conditions hold.
                if (morQCTestsInfo.CanCreateMorOperationQCTest)
                {
                    try
                    {
                        // Set before the call, so the order is flagged for update even when
                        // operation test creation throws.
                        requireMORUpdate = true;

                        // The operation type maps to transaction type MO, whose item query is
                        // built with an empty auto-create condition, so the true flag passed here
                        // does not filter operation protocols.
                        GenerateQCTtestDocumentsInternal(token, "CT_PF_ManufacOrd_Operation", morDocEntry, true);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.RegisterError(ex.Message, true, ex);
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_QCT_CreatingQualityControlTestsError"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    }
                }
            }

            return requireMORUpdate;
        }

        /// <summary>
        /// Loads the configuration and the counts of existing tests for the order, then applies the
        /// decision overload; the out value reports the two test kinds separately.
        /// </summary>
        private static bool CanCreateQCTestsForMOR(string token, int morDocEntry, ManufacturingOrderStatus manufacturingOrderStatus, bool isItNewMorDocument, out MorQCTestsInfo morQCTestsInfo)
        {
            return CanCreateQCTestsForMOR(GetMorQCTestData(token, morDocEntry, manufacturingOrderStatus, isItNewMorDocument), out morQCTestsInfo);
        }

        private static MorQCTestData GetMorQCTestData(string Token, int morDocEntry, ManufacturingOrderStatus manufacturingOrderStatus, bool isItNewMorDocument)
        {
            // Reads one configuration row: the auto-create switch, the two required statuses, and
            // counts of existing tests for this order with origin MN and MO. The counts only match
            // rows when U_CreateOneQCTestWhileStatusChange is Y; otherwise both are 0, so earlier
            // tests never block a new one.
            var qm = new QueryManager()
            {
                // Checks if MOR QC test exists; MOR status is required; AutoCreateQC is enabled, ...
                CommandText = "select " +
                            
                              "t0.\"U_AutoCreateQCTestDocuments\" \"AutoCreateQCTest\", " +
                              "t0.\"U_MORStatusToCreateQCTestDocument\" \"MorStatusRequired\", " +
                              "t0.\"U_MORStatusToCreateQCTestDocumentForOperations\" \"MorOperationStatusRequired\", " +
                             
                              // MOR QC test exists
                               " (select Count(\"DocEntry\") from \"@CT_PF_OQCT\" where " +
                              "COALESCE(t0.\"U_CreateOneQCTestWhileStatusChange\", N'N')=N'Y' and " +
                              "\"U_MnfOrder\"=@morDocEntry and \"U_Origin\"='MN') \"QCTestsMN\", " +

                              // MOR Operation QC test exists
                              " (select Count(\"DocEntry\") from \"@CT_PF_OQCT\" where " +
                              "COALESCE(t0.\"U_CreateOneQCTestWhileStatusChange\", N'N')=N'Y' and " +
                              "\"U_MnfOrder\"=@morDocEntry and \"U_Origin\"='MO') \"QCTestsMO\" " +
                           
                              "from \"@CT_PF_CONFIG\" t0"
            };

            // One parameter feeds both subqueries through the shared @morDocEntry name.
            qm.AddParameter("morDocEntry", morDocEntry);
            using (CTRecordset cTRecordset = qm.Execute(Token))
            {
                // Comparision operator '>' between the value and 0 
                // =0  - no QCTest was generated in this case
                // >0  - QCTest was generated
                bool morQCTestExists = cTRecordset.Fields.Item("QCTestsMN").Value > 0;
                // The operation count uses origin MO, the counterpart of the MN count; U_MnfOrder
                // is where CreateQCTestDocument writes the source DocEntry.
                bool morOperationQCTestExists = cTRecordset.Fields.Item("QCTestsMO").Value > 0;
                // Compared ignoring case, so both y and Y turn auto-creation on here.
                bool autoCreateQCTest = cTRecordset.Fields.Item("AutoCreateQCTest").Value.Equals("Y", StringComparison.CurrentCultureIgnoreCase);

                // When auto-creation is off, the MOR-level required status is converted from the
                // marker string NO instead of the configured column; the operation required status
                // below is read from configuration either way.
                string mnfStatus = autoCreateQCTest == false ? "NO" : (string)cTRecordset.Fields.Item("MorStatusRequired").Value;
                var morStatusRequired = ManufacturingOrderStatusConverter.Convert(mnfStatus);
                var morOperationStatusRequired = ManufacturingOrderStatusConverter.Convert(
                    (string)cTRecordset.Fields.Item("MorOperationStatusRequired").Value);

                // The actual status is the one the caller passed in; it is not read from the
                // database.
                return new MorQCTestData(
                    isItNewMorDocument,
                    morQCTestExists, 
                    morOperationQCTestExists, 
                    autoCreateQCTest, 
                    manufacturingOrderStatus, 
                    morStatusRequired, 
                    morOperationStatusRequired);

            }
        }

        /// <summary>
        /// A test kind may be created only when no test of that kind exists yet and either its
        /// required status equals the actual status, or the order is new and the required status is
        /// Created. Example: required MOR status Released, actual Released, MN count 0 gives true;
        /// with an MN count of 1 it gives false. For a new order whose required status is Created,
        /// the actual status is not compared at all.
        /// </summary>
        private static bool CanCreateQCTestsForMOR(MorQCTestData morQCTestData, out MorQCTestsInfo morQCTestsInfo)
        {
            // "QC Test for MOR can be created"
            bool canCreateMorQCTest =
            
                morQCTestData.MorQCTestExists == false &&
                (
                    (morQCTestData.MorStatusRequired == morQCTestData.MorStatus)
                    ||
                    (
                        (morQCTestData.IsItNewMorDocument == true) &&
                        (morQCTestData.MorStatusRequired == ManufacturingOrderStatus.Created)
                    )
                );
                    
            // "QC Test Operation for MOR can be created"
            bool canCreateMorOperationQCTest =

                morQCTestData.MorOperationQCTestExists == false &&
                (
                    (morQCTestData.MorOperationStatusRequired == morQCTestData.MorStatus)
                    ||
                    (
                        (morQCTestData.IsItNewMorDocument == true) &&
                        (morQCTestData.MorOperationStatusRequired == ManufacturingOrderStatus.Created)
                    )
                );

            // Returns true when either kind is allowed; the caller then checks each flag on the
            // out value to pick what to create.
            morQCTestsInfo = new MorQCTestsInfo(canCreateMorQCTest, canCreateMorOperationQCTest);
            return morQCTestsInfo.CanCreateAnyQCTest;
        }

        /// <summary>
        /// Generates the Quality Control Test documents.
        /// </summary>
        /// <param name="Token">The execution token.</param>
        /// <param name="DocumentType">Type of the document from which 'Quality Control Test' will be generated.</param>
        /// <param name="DocEntry">The document entry.</param>
        /// <param name="AutoCreateProtocolsOnly">If true then only QCTestProtocols with AutoCreate flag will be processed in test creation.</param>
        /// <returns>The result of operation.</returns>
        private static CylaLia.Core.Exceptions.Result GenerateQCTtestDocumentsInternal(string Token, string DocumentType, int DocEntry, bool AutoCreateProtocolsOnly)
        {
            // Collects one outcome entry per processed item plus any warning; the type and entry
            // checks come first and stop the run early.
            CylaLia.Core.Exceptions.Result result = new CylaLia.Core.Exceptions.Result();
            // Read once so every status bar write in this run follows the same connection check.
            bool isUI = ConnectionHolder.ConType == ConnectionType.UIDI;
            if (String.IsNullOrEmpty(DocumentType))
            {
                // Thrown rather than returned, so the public entry points reach their catch blocks
                // and turn it into a failure entry.
                throw new QCTestDocumentsGeneratorEmptyDocumentTypeException(Translation.GetTranslatedMessage("CT_PF_QCTestDocumentsGeneratorDocumentTypeIsEmpty", DocumentType, DocEntry));
            }

            // The lookup never returns null; an unknown type yields a default object whose
            // DocumentType is empty, which the next condition treats as unsupported.
            DocumentProperties docProps = GetDocumentPropertiesByDocumentType(DocumentType);
            // Example: 13 has a properties entry but is not in
            // SupportedAutoCreateTestDocumentsTypes, so it gets the unsupported message; an
            // unknown code fails on the empty DocumentType of the default object.
            if (docProps == null || String.IsNullOrEmpty(docProps.DocumentType) || !SupportedAutoCreateTestDocumentsTypes.Contains(docProps.DocumentType))
            {
                List<string> supportedTypesSchemes = new List<string>();
                // Builds the list shown in the message as the translated description followed by
                // the code in parentheses, one part per supported type, joined with commas.
                foreach (string s in SupportedAutoCreateTestDocumentsTypes)
                {
                    DocumentProperties supportedDocProps = GetDocumentPropertiesByDocumentType(s);
                    supportedTypesSchemes.Add(string.Format("{0} ({1})", supportedDocProps.DocumentTypeDescription, supportedDocProps.DocumentType));
                }
                result.Add(new CylaLia.Core.Exceptions.Error(Translation.GetTranslatedMessage("CT_PF_QCTestDocumentsGeneratorDocumentTypeIsNotSupported",
                        DocumentType, string.Join(", ", supportedTypesSchemes))));
                return result;
            }

            // Checked after the type, so an unsupported type with a zero entry still yields a
            // Result message instead of this exception.
            if (DocEntry <= 0)
            {
                throw new QCTestDocumentsGeneratorDocEntryIsZeroException(Translation.GetTranslatedMessage("CT_PF_QCTestDocumentsGeneratorDocEntryIsZero", DocumentType, DocEntry));
            }

            string sqlQuery = "";
            // sqlQuery receives the prepared item query text so it can be written to the event log
            // when no item is found.
            List<QCTestItemData> itemsToQCTests = GetItemsToQCTests(Token, DocumentType, DocEntry, AutoCreateProtocolsOnly, out sqlQuery);

            try
            {
                // Create warning message if protocols with AutoCreate():
                // - exists for document
                // - but was not found any protocol to generate QC test (due to some of isse).
                if (itemsToQCTests.Count == 0)
                {
                    string innerSqlQuery = "";
                    // Runs the protocol query for the same type, entry and auto-create setting; a
                    // positive count with no item rows means protocols exist but their items were
                    // filtered out.
                    int validProtocolsCount = GetCountOfValidQCProtocols(Token, DocumentType, DocEntry, AutoCreateProtocolsOnly, out innerSqlQuery);
                    if (validProtocolsCount > 0)
                    {
                        // It seem that some problem with configuration. Most likely that reason is wrond 
                        // configuration of Transaction Type or BP check condition.
                        string msgProtocolsAreValidButQCTestWasNotCreated = Translation
                            .GetTranslatedMessage("CT_PF_QCTestDocumentsGenerator_ProtocolsExistsButQCTestWasNotGenerated");
                        // Added with false as the outcome flag, the same flag a failed item
                        // creation gets below.
                        result.Add(new CylaLia.Core.Exceptions.Error(null, msgProtocolsAreValidButQCTestWasNotCreated, false));
                        if (isUI)
                        {
                            ConnectionHolder.Application.StatusBar.SetText(
                                msgProtocolsAreValidButQCTestWasNotCreated,
                                BoMessageTime.bmt_Short,
                                BoStatusBarMessageType.smt_Warning);
                        }

                        // The event log entry contains the item query, not the protocol-count
                        // query, so it shows the query that returned no rows.
                        ExceptionHandler.RegisterMessageInEventLog(String.Format(
                            "{0}, DocumentType: {1}, DocEntry: {2}, Sql query: {3}",
                            msgProtocolsAreValidButQCTestWasNotCreated,
                            DocumentType,
                            DocEntry,
                            sqlQuery));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                // Only the warning step is guarded here; a failure of the item query itself
                // happened above and propagates to the caller.
                result.Add(new CylaLia.Core.Exceptions.Error(null, ex.Message, false));
            }
            
            // Each entry gets its own status messages and Result entries; an exception from one
            // item's creation is caught, so the loop goes on with the next.
            foreach (var item in itemsToQCTests)
            {
                #region Before creation Qc Test

                if (isUI)
                {
                    // The message key depends on CreatePool and the message includes the item and
                    // protocol codes.
                    ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage(item.CreatePool ? "CT_PF_QCT_CreatingQualityControlTestsPoolForTestProtocol" : "CT_PF_QCT_CreatingQualityControlTestsForTestProtocol", item.ItemCode, item.TestProtocolCode),
                        BoMessageTime.bmt_Short,
                        BoStatusBarMessageType.smt_Success);
                }
                #endregion
                bool res = false;
                string message = "";

                try
                {
                    // False without an exception means CreateQCTest refused the item on its
                    // preconditions or a document Add returned nonzero.
                    res = CreateQCTests(item);
                }
                catch (Exception ex)
                {
                    res = false;
                    ExceptionHandler.RegisterError(ex.Message, true, ex);
                    // The exception text is added here and the generic failure message is added
                    // below as well, so a throwing item yields two entries.
                    result.Add(new CylaLia.Core.Exceptions.Error(null, ex.Message, false));
                }
                
                message = res ? Translation.GetTranslatedMessage(item.CreatePool ? "CT_PF_QCT_QualityControlTestPoolCreatedSuccessfully" : "CT_PF_QCT_QualityControlTestsCreatedSuccessfully") : Translation.GetTranslatedMessage("CT_PF_QCT_CreatingQualityControlTestsError");
                // Success and failure both go in as Error entries; the third argument carries res.
                result.Add(new CylaLia.Core.Exceptions.Error(null, message, res));

                #region After creation Qc Test
                if (isUI)
                {
                    var msgType = !res ? BoStatusBarMessageType.smt_Error : BoStatusBarMessageType.smt_Success;
                    ConnectionHolder.Application.StatusBar.SetText(message,
                        BoMessageTime.bmt_Short,
                        msgType);
                }

                #endregion
            }

            return result;
        }

        /// <summary>
        /// Static table mapping each source document code to its transaction type, header and row
        /// tables, protocol and business partner fields, and the origin written on tests. It is
        /// built on first read, and the translated descriptions resolved at that moment are kept.
        /// Entries outside SupportedAutoCreateTestDocumentsTypes serve lookups by type or
        /// transaction type but are refused by GenerateQCTtestDocumentsInternal.
        /// </summary>
        internal static List<DocumentProperties> ListOfDocumentProperties
        {
            get
            {
                if (listOfDocumentProperties == null)
                {
                    listOfDocumentProperties = new List<DocumentProperties>();
                    // AP Invoice has no business partner field, so its item and protocol queries
                    // get an empty partner condition.
                    listOfDocumentProperties.Add(
                        new DocumentProperties() 
                        { 
                            DocumentType = "18", 
                            DocumentTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_AP_Invoice"),
                            TransactionType = "PI",
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Purchasing"),
                            DataTableHeader = "OPCH",
                            DataTableRows = "PCH1",
                            TestProtocolTransactionField = "U_TrsPurApInv",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoAPInvoice
                        });
                    listOfDocumentProperties.Add(
                        new DocumentProperties()
                        {
                            DocumentType = "CT_PF_Complaint",
                            DocumentTypeDescription = Translation.GetTranslatedMessage("ComplaintReportType"),
                            TransactionType = "??", // not defined
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Purchasing"),
                            DataTableHeader = "??", // not defined
                            DataTableRows = "??", // not defined
                            TestProtocolTransactionField = "U_TrsCpl",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoComplaint
                        });
                    // Goods Receipt PO is one of two entries with a business partner field; the
                    // query builders add a partner subcondition from U_TrsPurGdsRcptPoBp and PG.
                    listOfDocumentProperties.Add(
                        new DocumentProperties() 
                        { 
                            DocumentType = "20", 
                            DocumentTypeDescription = Translation.GetTranslatedMessage("CT_PF_InvReg_Doc_Name_PurchaseDeliveryNotes"),
                            TransactionType = "PG",
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Purchasing"),
                            DataTableHeader = "OPDN",
                            DataTableRows = "PDN1",
                            TestProtocolTransactionField = "U_TrsPurGdsRcptPo",
                            BusinessPartnerTransactionField = "U_TrsPurGdsRcptPoBp",
                            Origin = QCTestOrigin.AutoGoodsReceiptPO
                        });
                    listOfDocumentProperties.Add(
                        new DocumentProperties() 
                        { 
                            DocumentType = "59", 
                            DocumentTypeDescription = Translation.GetTranslatedMessage("CT_PF_InvReg_Doc_Name_InventoryGenEntry"),
                            TransactionType = "GR", 
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Production"),
                            DataTableHeader = "OIGN",
                            DataTableRows = "IGN1",
                            TestProtocolTransactionField = "U_TrsMnfGdsRcpt",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoGoodsReceipt
                        });
                    listOfDocumentProperties.Add(
                        new DocumentProperties() 
                        { 
                            DocumentType = "67", 
                            DocumentTypeDescription = Translation.GetTranslatedMessage("CT_PF_InvReg_Doc_Name_StockTransfer"), 
                            TransactionType = "IT", 
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Inventory"),
                            DataTableHeader = "OWTR",
                            DataTableRows = "WTR1",
                            TestProtocolTransactionField = "U_StockTrans",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoInventoryTransfer
                        });
                    // Pick receipt, manufacturing order and operation entries leave the table
                    // names empty because transaction types PR, MN and MO use dedicated query
                    // templates that take no table names.
                    listOfDocumentProperties.Add(
                        new DocumentProperties() 
                        { 
                            DocumentType = "CT_PF_PickReceipt",
                            DocumentTypeDescription = Translation.GetTranslatedMessage("CT_PF_PickReceipt"),
                            TransactionType = "PR", 
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Production"),
                            DataTableHeader = "",
                            DataTableRows = "",
                            TestProtocolTransactionField = "U_TrsMnfPickRcpt",
                            BusinessPartnerTransactionField = "U_TrsMnfPickRcptBp",
                            Origin = QCTestOrigin.AutoPickReceipt
                        });
                    listOfDocumentProperties.Add(
                        new DocumentProperties() 
                        { 
                            DocumentType = "CT_PF_ManufacOrd",
                            DocumentTypeDescription = Translation.GetTranslatedMessage("mwi04"),
                            TransactionType = "MN", 
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Production"),
                            DataTableHeader = "",
                            DataTableRows = "",
                            TestProtocolTransactionField = "U_TrsMnfOrder",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoManufacturingOrder
                        });
                    // Shares U_TrsMnfOrder with the manufacturing order entry; the two differ by
                    // transaction type MO and origin, which pick the query template and the origin
                    // written on the test.
                    listOfDocumentProperties.Add(
                        new DocumentProperties()
                        {
                            DocumentType = "CT_PF_ManufacOrd_Operation",
                            DocumentTypeDescription = 
                                Translation.GetTranslatedMessage("mwi04") + " " +
                                Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_Operation"),
                            TransactionType = "MO",
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Production"),
                            DataTableHeader = "",
                            DataTableRows = "",
                            TestProtocolTransactionField = "U_TrsMnfOrder",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoManufacturingOrderOperation
                        });
                    // Batch retest entry; CreateQCTest and BatchSerialLotData accept transaction
                    // type BT without a positive DocEntry.
                    listOfDocumentProperties.Add(
                       new DocumentProperties()
                       {
                           DocumentType = "BT",
                           DocumentTypeDescription = "",
                           TransactionType = "BT",
                           TransactionTypeDescription = "",
                           DataTableHeader = "",
                           DataTableRows = "",
                           TestProtocolTransactionField = "U_TrsInvBtchReTest",
                           BusinessPartnerTransactionField = "",
                           Origin = QCTestOrigin.AutoBatchReTest
                       });
                    // Serial retest entry; ST is among the transaction types that need no business
                    // partner in CreateQCTest.
                    listOfDocumentProperties.Add(
                       new DocumentProperties()
                       {
                           DocumentType = "ST",
                           DocumentTypeDescription = "",
                           TransactionType = "ST",
                           TransactionTypeDescription = "",
                           DataTableHeader = "",
                           DataTableRows = "",
                           TestProtocolTransactionField = "U_TrsInvSnReTest",
                           BusinessPartnerTransactionField = "",
                           Origin = QCTestOrigin.AutoSerialReTest
                       });
                    listOfDocumentProperties.Add(
                        new DocumentProperties()
                        {
                            DocumentType = "13",
                            DocumentTypeDescription = "A/R Invoice",
                            TransactionType = "SI",
                            TransactionTypeDescription = "",
                            DataTableHeader = "OINV",
                            DataTableRows = "INV1",
                            TestProtocolTransactionField = "???",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoARInvoice
                        });
                    listOfDocumentProperties.Add(
                        new DocumentProperties()
                        {
                            DocumentType = "15",
                            DocumentTypeDescription = "Delivery",
                            TransactionType = "SD",
                            TransactionTypeDescription = "",
                            DataTableHeader = "ODLN",
                            DataTableRows = "DLN1",
                            TestProtocolTransactionField = "",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoDelivery
                        });
                    listOfDocumentProperties.Add(
                        new DocumentProperties()
                        {
                            DocumentType = "17",
                            DocumentTypeDescription = "Sales Order",
                            TransactionType = "SS",
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Purchasing"),
                            DataTableHeader = "ORDR",
                            DataTableRows = "RDR1",
                            TestProtocolTransactionField = "",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoSalesOrder
                        });
                    listOfDocumentProperties.Add(
                        new DocumentProperties()
                        {
                            DocumentType = "22",
                            DocumentTypeDescription = "Purchase Order",
                            TransactionType = "PP",
                            TransactionTypeDescription = Translation.GetTranslatedMessage("CT_PF_QualityControlTestsCreationWizard_Purchasing"),
                            DataTableHeader = "OPOR",
                            DataTableRows = "POR1",
                            TestProtocolTransactionField = "",
                            BusinessPartnerTransactionField = "",
                            Origin = QCTestOrigin.AutoPurchaseOrder
                        });
                }
                // Every later read returns this same list instance, so changes made to it by any
                // caller are seen by all.
                return listOfDocumentProperties;
            }
        }

        /// <summary>
        /// Gets the data for items to QC tests generation.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>The list of <see cref="QCTestItemData" /> objects.</returns>
        private static List<QCTestItemData> GetItemsToQCTests(string token, string documentType, int docEntry, bool autoCreateProtocolsOnly, out string itemsSQLQuery)
        {
            // Turns rows of the item query into QCTestItemData objects; a null recordset or zero
            // rows gives an empty list.
            List<QCTestItemData> listOfquality = new List<QCTestItemData>();
            using (var ctRecordset = GetItemsFromDocumentType(token, documentType, docEntry, autoCreateProtocolsOnly, out itemsSQLQuery))
            {
                int count = 0;
                // count is assigned inside the condition, so when rows exist it already holds
                // RecordCount for the loop.
                if (ctRecordset == null || (count = ctRecordset.RecordCount) == 0)
                    return listOfquality;
                for (var i = 0; i < count; i++)
                {
                    // CreatePool is true only for exactly Y; a non-blank RefersTo from the row
                    // stops the lazy protocol lookup in the property getter.
                    QCTestItemData qcTestItemData = new QCTestItemData
                    {
                        Token = token,
                        ItemCode = ctRecordset.Fields.Item("ItemCode").Value,
                        OperationCode = ctRecordset.Fields.Item("OperationCode").Value,
                        OperationLineId = ctRecordset.Fields.Item("OperationLine").Value,
                        DocEntry = ctRecordset.Fields.Item("DocEntry").Value,
                        DocumentType = ctRecordset.Fields.Item("ObjType").Value,
                        TestProtocolCode = ctRecordset.Fields.Item("TestProtocolCode").Value,
                        BusinessPartnerCode = ctRecordset.Fields.Item("CardCode").Value,
                        CreatePool = ctRecordset.Fields.Item("CreatePool").Value == "Y",
                        BatchNumber = ctRecordset.Fields.Item("BatchNumber").Value,
                        LotNumber = ctRecordset.Fields.Item("LotNumber").Value,
                        RefersTo = ctRecordset.Fields.Item("RefersTo").Value,
                        SystemNumber = ctRecordset.Fields.Item("SysNumber").Value,
                        Quantity = ctRecordset.Fields.Item("Quantity").Value,
                        
                    };

                    string sqlInnerQuery = "";
                    // An item row adds one list entry per counter row returned for its protocol,
                    // partner, type and entry; when there are no counter rows the row adds nothing
                    // and no test is made for it.
                    foreach (var q in GetCounterList(token, qcTestItemData.TestProtocolCode, qcTestItemData.BusinessPartnerCode, qcTestItemData.DocumentType, qcTestItemData.DocEntry, out sqlInnerQuery))
                    {
                        // The counter decides whether the test is created already closed and which
                        // scheme code goes into its remarks.
                        qcTestItemData.CreateClosedQCTest = q.CloseQCTest;
                        qcTestItemData.CounterSchemeCode = q.CounterSchemeCode;
                        qcTestItemData.RuleCode = q.RuleCode;
                        
                        listOfquality.Add(qcTestItemData);
                    }

                    // Forces the requested document type after the counter query used the row's
                    // ObjType. The entry is already in the list, so the change applies there too
                    // and makes TransactionType and Origin resolve from the requested type's
                    // properties.
                    if (qcTestItemData.DocumentType != documentType)
                    {
                        qcTestItemData.DocumentType = documentType;
                    }
                    // The loop relies on the count captured above, not an end-of-data check, to
                    // stop after the last row.
                    ctRecordset.MoveNext();
                }
                return listOfquality;
            }
        }
            
        /// <summary>
        /// Returns the QCTestProtocolsCount column of the first row of the protocol query; it only
        /// decides whether the no-items warning is raised.
        /// </summary>
        private static int GetCountOfValidQCProtocols(string token, string documentType, int docEntry, bool autoCreateProtocolsOnly, out string itemsSQLQuery)
        {
            using (var ctRecordset = GetValidProtocolsByDocumentType(token, documentType, docEntry, autoCreateProtocolsOnly, out itemsSQLQuery))
            {
                return ctRecordset.Fields.Item("QCTestProtocolsCount").Value;
            }
        }

        /// <summary>
        /// Gets the list of <see cref="QualityPlanData"/> objects from ValueMapping.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="testProtocolCode">The test protocol code.</param>
        /// <param name="businessPartnerCode">The business partner code.</param>
        /// <returns>The list of <see cref="QualityPlanData"/> objects.</returns>
        internal static List<QualityPlanData> GetQCPlanList(string token, string testProtocolCode, string businessPartnerCode, double quantity, out string qcPlansSQLQuery)
        {
            // Plan rows for a protocol, partner and quantity; a null reader leaves count at 0 and
            // gives an empty list.
            List<QualityPlanData> QCPlanList = new List<QualityPlanData>();
            var dataReader = Query.QualityControlQueries.QCTestDocumentsGeneratorGetQCPlansData(token, testProtocolCode, businessPartnerCode, quantity, out qcPlansSQLQuery);
            int count = 0;
            if (dataReader != null)
                count = dataReader.RecordCount;
            for (int i = 0; i < count; i++)
            {
                // AcReObligatory is true only for Y; the other fields are taken as the query
                // returns them.
                QCPlanList.Add(new QualityPlanData
                {
                    PlanCode = dataReader.Fields.Item("QPlanCode").Value,
                    LetterCode = dataReader.Fields.Item("LetterCode").Value,
                    AcReObligatory = dataReader.Fields.Item("AcReObligatory").Value == "Y",
                    NumberOfSamples = dataReader.Fields.Item("NumberOfSamples").Value,
                    AcceptanceNumber = dataReader.Fields.Item("AcceptanceNumber").Value,
                    RejectionNumber = dataReader.Fields.Item("RejectionNumber").Value,
                    BusinessPartnerRating = dataReader.Fields.Item("BPRating").Value,
                    BusinessPartnerQualificationCode = dataReader.Fields.Item("BPQCQualCode").Value
                });
                dataReader.MoveNext();
            }
            return QCPlanList;
        }

        /// <summary>
        /// Gets the list of <see cref="QCCounterData"/> objects from ValueMapping.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="testProtocolCode">The test protocol code.</param>
        /// <param name="businessPartnerCode">The business partner code.</param>
        /// <returns>The list of <see cref="QCCounterData"/> objects.</returns>
        internal static List<QCCounterData> GetCounterList(string token, string testProtocolCode, string businessPartnerCode, string documentType, int docEntry, out string countersSQLQuery)
        {
            // Counter rows for a protocol, partner and source document, used by GetItemsToQCTests
            // to multiply item rows.
            List<QCCounterData> QCCounterList = new List<QCCounterData>();
            var dataReader = Query.QualityControlQueries.QCTestDocumentsGeneratorGetCountersData(token, testProtocolCode, businessPartnerCode, documentType, docEntry, out countersSQLQuery);
            try
            {
                int count = 0;
                if (dataReader != null)
                    count = dataReader.RecordCount;
                for (int i = 0; i < count; i++)
                {
                    // CloseQCTest is true only for exactly Y; RequiredCounterValue is held as a
                    // double while CounterValue is an int.
                    QCCounterList.Add(new QCCounterData
                    {
                        RuleCode = dataReader.Fields.Item("RuleCode").Value,
                        CounterSchemeCode = dataReader.Fields.Item("CounterSchemeCode").Value,
                        CounterValue = dataReader.Fields.Item("CounterValue").Value,
                        RequiredCounterValue = dataReader.Fields.Item("RequiredValue").Value,
                        BusinessPartnerRating = dataReader.Fields.Item("BPRating").Value,
                        CloseQCTest = dataReader.Fields.Item("CloseQCTest").Value == "Y",
                    });
                    dataReader.MoveNext();
                }
                return QCCounterList;
            }
            finally
            {
                // Disposes the reader whether the loop finishes or a field read throws.
                if (dataReader != null) dataReader.Dispose();
            }
        }

        /// <summary>
        /// Creates the Quality Control Test document(s) for the item.
        /// </summary>
        /// <param name="qcTestItemData">The qc test item data.</param>
        /// <returns>true if all documents were created.</returns>
        private static bool CreateQCTest(QCTestItemData qcTestItemData)
        {
            // Starts true so each document result can be combined with &=; a single nonzero Add
            // result turns it false.
            bool result = true;
            try
            {
                // The Quality Control Test will be created only if:
                // - all necessary data values are filled in,
                // - the necessary transactions occurred.
                List<string> transTypesForBatchSN = new List<string>();
                // Transaction types GR, PR, MO, MN, BT, ST and IT need no business partner code to
                // create a test.
                transTypesForBatchSN.Add("GR");
                transTypesForBatchSN.Add("PR");
                transTypesForBatchSN.Add("MO");
                transTypesForBatchSN.Add("MN");
                transTypesForBatchSN.Add("BT");
                transTypesForBatchSN.Add("ST");
                transTypesForBatchSN.Add("IT");

                // Example: BT with DocEntry 0 passes; PG with DocEntry 0 fails, and the method
                // returns false without creating anything.
                bool requiredTransTypeFilled = qcTestItemData.TransactionType == "BT" || qcTestItemData.DocEntry > 0; //for batch retest we dont have DocEntry not becouse it`s not filled but becouse it does not exist
                // Example: PG with an empty partner code fails; GR with an empty partner code
                // passes because it is in the list above.
                bool requiredBPCFilled = transTypesForBatchSN.Contains(qcTestItemData.TransactionType) || !String.IsNullOrEmpty(qcTestItemData.BusinessPartnerCode);
                if (requiredTransTypeFilled && !String.IsNullOrWhiteSpace(qcTestItemData.TestProtocolCode) &&
                    requiredBPCFilled &&
                    !String.IsNullOrEmpty(qcTestItemData.ItemCode)
                   )
                {
                    // Separate tests are made only when there is more than one batch or more than
                    // one serial and CreateQCTestForEachObject is set; otherwise one test carries
                    // all selected lines.
                    if ((qcTestItemData.BatchesList.Count > 1 || qcTestItemData.SerialNumbersList.Count > 1) && qcTestItemData.CreateQCTestForEachObject)
                    {
                        // create a QC test for each batch and each serial number
                        for (int i = 0; i < qcTestItemData.BatchesList.Count; i++)
                        {
                            string batch = qcTestItemData.BatchesList[i];
                            // BatchNumber on the item is overwritten for each batch, and
                            // CreateQCTestDocument then narrows its batch lines to that one value.
                            qcTestItemData.BatchNumber = batch;
                            result &= (CreateQCTestDocument(qcTestItemData) == 0);
                        }

                        for (int i = 0; i < qcTestItemData.SerialNumbersList.Count; i++)
                        {
                            var sn = qcTestItemData.SerialNumbersList[i]; 
                            // SystemNumber is set per serial, so CreateQCTestDocument keeps only
                            // the serial line with that system number.
                            qcTestItemData.SystemNumber = sn.SystemNumber;
                            result &= (CreateQCTestDocument(qcTestItemData) == 0);
                        }
                    }
                    else
                    {
                        // One document receives every batch and serial line chosen by
                        // CreateQCTestDocument's selection rules.
                        result &= CreateQCTestDocument(qcTestItemData) == 0;
                    }
                }
                else
                {
                    // Failed preconditions return false with no message; the caller then records
                    // the generic failure text.
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from document creation, is rethrown as a generator
                // exception whose message starts with the translated failure text and keeps the
                // original as inner exception.
                throw new QCTestDocumentsGeneratorSystemException(string.Format("{0}: {1}", Translation.GetTranslatedMessage("CT_PF_QCT_CreatingQualityControlTestsError"), e.Message), e);
            }
            return result;
        }

        /// <summary>
        /// Builds and adds one test document and returns the Add result, where 0 means success; the
        /// item's fields decide which batch and serial lines it gets.
        /// </summary>
        private static int CreateQCTestDocument(QCTestItemData qcTestItemData)
        {
            List<SerialNumberData> serialNumberList;
            // SystemNumber 0 means no single serial was picked, so every serial line of the item
            // goes on the test; otherwise only lines with that system number.
            if (qcTestItemData.SystemNumber == 0) // not set, all SN lines
            {
                serialNumberList = qcTestItemData.SerialNumbersList;
            }
            else
            {
                // set, only one specified SN line
                serialNumberList = qcTestItemData.SerialNumbersList.Where(s => s.SystemNumber == qcTestItemData.SystemNumber).ToList();
            }

            // lot acceptance pass or fail
            List<string> batchNumbers;
            // Batch lines follow this precedence: lot reference, then a set batch number, then all
            // batches. Example for lots: pairs (L1,B1), (L1,B2), (L2,B3), (L1,B1) with LotNumber
            // L1 give B1 and B2. A set batch number that is not in BatchesList gives no batch
            // lines.
            if (qcTestItemData.RefersTo == "L")
            {
                // linking to specific lot(s) only, select all batches for given lot
                batchNumbers = qcTestItemData.LotNumbersList.Where(l => l.Item1 == qcTestItemData.LotNumber).Select(b => b.Item2).Distinct().ToList();
            }
            else if (!string.IsNullOrWhiteSpace(qcTestItemData.BatchNumber))
            {
                // batch acceptance pass or fail
                // if there is a batch number assigned to some object, select only it
                batchNumbers = qcTestItemData.BatchesList.Where(x => x == qcTestItemData.BatchNumber).ToList();
            }
            else
            {
                // final product acceptance pass or fail
                batchNumbers = qcTestItemData.BatchesList;
            }

            // A new test document from the UDO factory; header fields and lines are filled before
            // the single Add below.
            var qualityControlTest = UdoFactoryClass.CreateDocument(qcTestItemData.Token, Core.ObjectTypes.QualityControlTest2) as IQualityControlTest2;
            qualityControlTest.U_TestProtocolNo = qcTestItemData.TestProtocolCode;
            if (qualityControlTest.U_ItemCode != qcTestItemData.ItemCode)
            {
                // due to changed value is getting all LineItems from LinkingTables => Possible slow performance
                qualityControlTest.U_ItemCode = qcTestItemData.ItemCode;
            }
            qualityControlTest.U_TransType = qcTestItemData.TransactionType;
            qualityControlTest.U_BpCode = qcTestItemData.BusinessPartnerCode;
            // Receives the source DocEntry for every document type; GetMorQCTestData counts tests
            // of an order through this field.
            qualityControlTest.U_MnfOrder = qcTestItemData.DocEntry;
            // In this class only CreateQCTestPool assigns TestPoolNumber, after its pool was
            // added.
            qualityControlTest.U_QcPoolNo = qcTestItemData.TestPoolNumber;
            qualityControlTest.U_SampleId = qcTestItemData.SampleId;
            qualityControlTest.U_MnfOprCode = qcTestItemData.OperationCode;
            // Origin comes from the properties of DocumentType, so DocumentType must name an entry
            // of ListOfDocumentProperties.
            qualityControlTest.U_Origin = qcTestItemData.Origin;
            // A closed test is stamped Passed and Closed, uses the company date for both the
            // pass/fail and closing dates, and names the counter scheme in its remarks.
            if (qcTestItemData.CreateClosedQCTest)
            {
                DateTime CompanyDate = ConnectionHolder.GetCompanyDate(qcTestItemData.Token);
                qualityControlTest.U_TestStatus = QCTestStatus.Passed;
                qualityControlTest.U_PassFailDate = CompanyDate;
                qualityControlTest.U_Status = QCDocumentStatus.Closed;
                qualityControlTest.U_Closed = CompanyDate;
                qualityControlTest.U_Remarks = Translation.GetTranslatedMessage("CT_PF_QualityControlTestPoolUDO_AutoGeneratedQCTest", qcTestItemData.CounterSchemeCode);
            }
            
            for (int i = 0; i < batchNumbers.Count; i++)
            {
                // Each line is selected by index, filled, and then Add appends the next line, so
                // values go into the current line before moving on.
                qualityControlTest.Batches.SetCurrentLine(i);
                qualityControlTest.Batches.U_Batch = batchNumbers[i];
                qualityControlTest.Batches.Add();
            }

            // Serial lines are filled the same way, copying system number, batch id and both
            // serial numbers from the selected list.
            for (int i = 0; i < serialNumberList.Count; i++)
            {
                SerialNumberData se = serialNumberList[i];
                qualityControlTest.SerialNumbers.SetCurrentLine(i);
                qualityControlTest.SerialNumbers.U_SysNumber = se.SystemNumber;
                qualityControlTest.SerialNumbers.U_BatchId = se.BatchId;
                qualityControlTest.SerialNumbers.U_IntrSerial = se.InternalNumber;
                qualityControlTest.SerialNumbers.U_SuppSerial = se.SupplementalNumber;
                qualityControlTest.SerialNumbers.Add();
            }
            qualityControlTest.SetDefaultSeries();
            var result = qualityControlTest.Add();

            // Update link to QC document in case of Manufacturing Order or it's Operation
            if (qcTestItemData.OperationLineId  > 0)
            {
                // The operation link is written only for operation-sourced items, those with
                // OperationLineId above 0, and only after a successful Add, using the number
                // assigned to the new test.
                if (result == 0)
                {
                    Tools.QualityControlTools.UpdateOperationQCTestDocEntry(qcTestItemData.Token, qualityControlTest.U_QcTestNo, qcTestItemData.DocEntry, qcTestItemData.OperationLineId);
                }
            }

            return result;
        }
        /// <summary>
        /// Creates one pool document instead of tests; on success the pool number is stored on the
        /// item, where CreateQCTestDocument would copy it into U_QcPoolNo.
        /// </summary>
        internal static int CreateQCTestPool(QCTestItemData qcTestItemData)
        {
            var qualityControlTestPool = UdoFactoryClass.CreateDocument(qcTestItemData.Token, Core.ObjectTypes.QualityControlTestPool) as IQualityControlTestPool;
            qualityControlTestPool.U_TestProtocolNo = qcTestItemData.TestProtocolCode;
            qualityControlTestPool.U_TransType = qcTestItemData.TransactionType;
            qualityControlTestPool.U_BpCode = qcTestItemData.BusinessPartnerCode;
            qualityControlTestPool.U_MnfOrder = qcTestItemData.DocEntry;
            // Unlike a test, the pool keeps batch, lot and refers-to as header fields rather than
            // batch and serial lines.
            qualityControlTestPool.U_BatchNumber = qcTestItemData.BatchNumber;
            qualityControlTestPool.U_LotNumber = qcTestItemData.LotNumber;
            qualityControlTestPool.U_RefersTo = qcTestItemData.RefersTo;
            qualityControlTestPool.U_MnfOprCode = qcTestItemData.OperationCode;
            qualityControlTestPool.U_Origin = qcTestItemData.Origin;
            qualityControlTestPool.SetDefaultSeries();
            int result = qualityControlTestPool.Add();

            if (result == 0)
            {
                qcTestItemData.TestPoolNumber = qualityControlTestPool.U_QcTestPoolNo;
            }
            return result;
        }

        /// <summary>
        /// Chooses by CreatePool; the pool path counts as success only when its Add returns 0.
        /// </summary>
        internal static bool CreateQCTests(QCTestItemData qcTestItemData)
        {
            bool result = true;
            if (!qcTestItemData.CreatePool)
            {
                result = CreateQCTest(qcTestItemData);
            }
            else
            {
                result = CreateQCTestPool(qcTestItemData) == 0;
            }
            return result;
        }

        /// <summary>
        /// Builds and runs the query that yields one row per item and protocol for a source
        /// document. The template depends on the transaction type, its placeholders are filled by
        /// string.Format in the order given below, and DocEntry is bound as a parameter.
        /// </summary>
        private static CTRecordset GetItemsFromDocumentType(string token, string docType, int docEntry, bool autoCreateProtocolsOnly, out string itemsSQLQuery)
        {
            //	@DataTableHeader			-> ObjectHeaderTable
            //	@DataTableRows				-> ObjectRowsTable
            //	@TransactionType			-> Transaction Type
            //	@TestProtocolTransactionField-> Test Protocol Transaction Field
            //	@AutoCreateProtocolsOnly	-> If true then only QCTestProtocols with AutoCreateTests flag will be processed at items extracting phase
            //  @BusinessPartnerCondition   -> will be set BP condition Field if it exists for particular document.
            //
            DocumentProperties docProps = GetDocumentPropertiesByDocumentType(docType);

            string transactionType = docProps.TransactionType;
            string dataTableHeader = docProps.DataTableHeader;
            string dataTableRows = docProps.DataTableRows;
            string testProtocolTransactionField = docProps.TestProtocolTransactionField;
            // With autoCreateProtocolsOnly, protocols are limited to U_FrqAutoCreate Y; otherwise
            // the fragment is empty.
            string autoCreateProtocolsOnlyCondition = autoCreateProtocolsOnly ? " and \"U_FrqAutoCreate\"='Y'" : "";

            string businessPartnerTransactionField = docProps.BusinessPartnerTransactionField; // Buisness Partner Transaction Field
            // Only Goods Receipt PO and Pick Receipt carry a partner field, so all other types get
            // an empty partner condition.
            var BusinessPartnerCondition = String.IsNullOrWhiteSpace(businessPartnerTransactionField) ? "" : Query.QualityControlQueries.QCTestDocumentsGeneratorBuisnessPartnerConditionSubQuery(businessPartnerTransactionField, transactionType);

            var qm = new QueryManager();
            switch (transactionType)
            {
                case "MN":
                    var query = Query.QualityControlQueries.QCTestDocumentsGeneratorGetItemsFromManufacturingOrderQuery();
                    qm.CommandText = string.Format(query,
                        BusinessPartnerCondition, 
                        testProtocolTransactionField, 
                        autoCreateProtocolsOnlyCondition);
                    break;
                case "MO":
                    var qm2 = Query.QualityControlQueries.QCTestDocumentsGeneratorGetItemsFromManufacturingOrderOperationQuery();
                    // The operation template always gets an empty auto-create condition, so
                    // operation items are not filtered by U_FrqAutoCreate.
                    qm.CommandText = string.Format(qm2,
                        BusinessPartnerCondition,
                        testProtocolTransactionField,
                        "");
                    break;
                case "PR":
                    var qm3 = Query.QualityControlQueries.QCTestDocumentsGeneratorGetItemsFromPickReceiptQuery();
                    qm.CommandText = string.Format(qm3,
                        BusinessPartnerCondition,
                        testProtocolTransactionField, 
                        autoCreateProtocolsOnlyCondition);
                    break;
                default:
                    var qm4 = Query.QualityControlQueries.QCTestDocumentsGeneratorGetItemsFromDocumentTypeQuery();
                    // The generic template takes the header and row table names first, for example
                    // OPDN and PDN1 for type 20.
                    qm.CommandText = string.Format(qm4,
                        dataTableHeader,
                        dataTableRows,
                        BusinessPartnerCondition,
                        testProtocolTransactionField, 
                        autoCreateProtocolsOnlyCondition);
                    break;
            }
            qm.AddParameter("DocEntry", docEntry);

            // The prepared SQL text is handed back for diagnostics before the query runs.
            itemsSQLQuery = qm.GetPreparedSQL();
            return qm.Execute(token);
        }

        /// <summary>
        /// Mirrors GetItemsFromDocumentType with the protocol-count templates, so both queries use
        /// the same table names, protocol field, partner condition and auto-create filter.
        /// </summary>
        private static CTRecordset GetValidProtocolsByDocumentType(string token, string docType, int docEntry, bool autoCreateProtocolsOnly, out string itemsSQLQuery)
        {
            // dataTableHeader - ObjectHeaderTable
            // dataTableRows - ObjectRowsTable
            // transactionType - Transaction Type
            // testProtocolTransactionField - Test Protocol Transaction Field
            //	@autoCreateProtocolsOnly - if true then only QCTestProtocols with AutoCreateTests flag will be processed at items extracting phase
            //  @BusinessPartnerCondition - will be set BP condition field if it exists for particular document
            //
            DocumentProperties docProps = GetDocumentPropertiesByDocumentType(docType);

            string transactionType = docProps.TransactionType;
            string dataTableHeader = docProps.DataTableHeader;
            string dataTableRows = docProps.DataTableRows;
            string testProtocolTransactionField = docProps.TestProtocolTransactionField;
            string autoCreateProtocolsOnlyCondition = autoCreateProtocolsOnly ? " and \"U_FrqAutoCreate\"='Y'" : "";

            string businessPartnerTransactionField = docProps.BusinessPartnerTransactionField; // Buisness Partner Transaction Field
            var BusinessPartnerCondition = String.IsNullOrWhiteSpace(businessPartnerTransactionField) ? "" : Query.QualityControlQueries.QCTestDocumentsGeneratorBuisnessPartnerConditionSubQuery(businessPartnerTransactionField, transactionType);

            var qm = new QueryManager();
            switch (transactionType)
            {
                case "MN":
                    var query = Query.QualityControlQueries.QCTestDocumentsGeneratorGetProtocolsForManufacturingOrderQuery();
                    qm.CommandText = string.Format(query,
                        BusinessPartnerCondition,
                        testProtocolTransactionField,
                        autoCreateProtocolsOnlyCondition);
                    break;
                case "MO":
                    var qm2 = Query.QualityControlQueries.QCTestDocumentsGeneratorGetProtocolsForManufacturingOrderOperationQuery();
                    // As in the item query, operations get no auto-create filter.
                    qm.CommandText = string.Format(qm2,
                        BusinessPartnerCondition,
                        testProtocolTransactionField,
                        "");
                    break;
                case "PR":
                    var qm3 = Query.QualityControlQueries.QCTestDocumentsGeneratorGetProtocolsForPickReceiptQuery();
                    qm.CommandText = string.Format(qm3,
                        BusinessPartnerCondition,
                        testProtocolTransactionField,
                        autoCreateProtocolsOnlyCondition);
                    break;
                default:
                    var qm4 = Query.QualityControlQueries.QCTestDocumentsGeneratorGetProtocolsForDocumentTypeQuery();
                    qm.CommandText = string.Format(qm4,
                        dataTableHeader,
                        dataTableRows,
                        BusinessPartnerCondition,
                        testProtocolTransactionField,
                        autoCreateProtocolsOnlyCondition);
                    break;
            }
            qm.AddParameter("DocEntry", docEntry);

            itemsSQLQuery = qm.GetPreparedSQL();
            return qm.Execute(token);
        }

        /// <summary>
        /// Get document properties by type of document.
        /// </summary>
        /// <param name="documentTpe">The document type.</param>
        /// <returns></returns>
        internal static DocumentProperties GetDocumentPropertiesByDocumentType(string documentTpe)
        {
            // Document codes in the table are all distinct, so at most one entry matches.
            var docProps = ListOfDocumentProperties.Where(p => p.DocumentType == documentTpe).FirstOrDefault();
            // An unknown code yields a new default object with empty strings and origin Other,
            // never null.
            return (docProps == null) ? new DocumentProperties() : docProps;
        }

        /// <summary>
        /// Get document properties by transaction type.
        /// </summary>
        /// <param name="transactionType">The transaction type.</param>
        /// <returns></returns>
        internal static DocumentProperties GetDocumentPropertiesByTransactionType(string transactionType)
        {
            // Transaction type codes in the table are distinct too, so the first match is the only
            // one; an unknown code gives the default object.
            var docProps = ListOfDocumentProperties.Where(p => p.TransactionType == transactionType).FirstOrDefault();
            return (docProps == null) ? new DocumentProperties() : docProps;
        }

        internal static bool IsAutoCreateQCTestsDocumentsEnabled(string Token)
        {
            // Reads only the auto-create column of the configuration table.
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_CONFIG";
            qm.SetSimpleResultFields(new string[] { "U_AutoCreateQCTestDocuments" });
            using (CTRecordset resultRS = qm.ExecuteSimpleParameters(Token))
            {
                // Zero rows or an empty value give false; otherwise only an exact uppercase Y
                // turns it on, unlike the case-insensitive check in GetMorQCTestData.
                if (resultRS.RecordCount != 0)
                    return (!String.Equals(string.Empty, resultRS.Fields.Item("U_AutoCreateQCTestDocuments").Value.ToString()) ? resultRS.Fields.Item("U_AutoCreateQCTestDocuments").Value.ToString().Equals("Y") : false);

                return false;
            }
        }

        /// <summary>
        /// Describes one test or pool to create: item, protocol, source document, counter outcome
        /// and lazily loaded batch, lot and serial lines. TransactionType, Origin and the batch
        /// data all depend on DocumentType naming an entry of ListOfDocumentProperties.
        /// </summary>
        public class QCTestItemData
        {
            #region Properties

            /// <summary>
            /// Gets or sets the token.
            /// </summary>
            /// <value>
            /// The token.
            /// </value>
            internal string Token { get; set; }

            /// <summary>
            /// Item's code
            /// </summary>
            internal string ItemCode { get; set; }

            /// <summary>
            /// Document number
            /// </summary>
            internal int DocEntry { get; set; }    
            
            /// <summary>
            /// Type of document
            /// </summary>
            internal string DocumentType { get; set; }

            /// <summary>
            /// TestProtocolNumber for Item
            /// </summary>
            internal string TestProtocolCode { get; set; }

            /// <summary>
            /// BusinessPartnerCode
            /// </summary>
            internal string BusinessPartnerCode { get; set; }

            /// <summary>
            /// Pool number
            /// </summary>
            internal int TestPoolNumber { get; set; }

            /// <summary>
            /// Number of samples
            /// </summary>
            internal int NumberOfSamples { get; set; }

            /// <summary>
            /// Acceptance number
            /// </summary>
            internal int AcceptanceNumber { get; set; }

            /// <summary>
            /// Rejection number
            /// </summary>
            internal int RejectionNumber { get; set; }

            /// <summary>
            /// Sample size
            /// </summary>
            internal double SampleSize { get; set; }
            
            /// <summary>
            /// SampleId
            /// </summary>
            internal int SampleId { get; set; }
            
            /// <summary>
            /// Is it needed to create pool
            /// </summary>
            internal bool CreatePool { get; set; }

            /// <summary>
            /// Is Acceptance or Rejection obligatory
            /// </summary>
            internal bool AcReObligatory { get; set; }

            /// <summary>
            /// Indicates if test for each object should be created
            /// </summary>
            internal bool CreateQCTestForEachObject { get; set; }

            /// <summary>
            /// A non-empty code on a manufacturing order item switches TransactionType from MN to
            /// MO.
            /// </summary>
            internal string OperationCode { get; set; }

            /// <summary>
            /// Line Index in operation when operatoin is a source of test
            /// used for linking of generated QC Test in operation (adding QC Test Docentry)
            /// </summary>
            internal int OperationLineId { get; set; }

            /// <summary>
            /// Indicates if closed test should be created
            /// </summary>
            internal bool CreateClosedQCTest { get; set; }

            /// <summary>
            /// CounterSchemeCode
            /// </summary>
            internal string CounterSchemeCode { get; set; }

            /// <summary>
            /// RuleCode
            /// </summary>
            internal string RuleCode { get; set; }

            /// <summary>
            /// Refers to (L - lot, B - batch, S- Serial number)
            /// </summary>
            public string RefersTo
            {
                // With no stored value and a protocol code set, reads U_FrqRefersTo of that
                // protocol and keeps it; a blank result is looked up again on the next read.
                get
                {
                    if (string.IsNullOrWhiteSpace(this.refersTo) && !String.IsNullOrWhiteSpace(TestProtocolCode))
                    {
                        this.refersTo = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OTCL", "U_FrqRefersTo", "U_TestPrclCode", TestProtocolCode);
                    }

                    return this.refersTo;
                }
                set
                {
                    this.refersTo = value;
                }
            }

            /// <summary>
            /// Lot number
            /// </summary>
            public string LotNumber { get; set; }

            /// <summary>
            /// Batch number
            /// </summary>
            public string BatchNumber { get; set; }
            
            /// <summary>
            /// Serial number
            /// </summary>
            public string SerialNumber { get; set; }

            /// <summary>
            /// SystemNumber for item
            /// </summary>
            public int SystemNumber { get; set; }

            /// <summary>
            /// Quantity
            /// </summary>
            public double Quantity { get; set; }
            
            /// <summary>
            /// Transaction type corresponding to documents
            /// </summary>
            public string TransactionType
            {
                // Example: DocumentType CT_PF_ManufacOrd with OperationCode set gives MO, without
                // it MN; any other type returns its table value whatever OperationCode holds.
                get
                {
                    if (string.IsNullOrWhiteSpace(OperationCode) || documentProperties.TransactionType != "MN")
                    {
                        return documentProperties.TransactionType;
                    }
                    else
                    {
                        return "MO";
                    }
                }
            }

            /// <summary>
            /// Read straight from the document properties; unlike TransactionType it is not
            /// switched for operations.
            /// </summary>
            public QCTestOrigin Origin { 
                get
                {
                    return documentProperties.Origin;
                }
            }
            

            /// <summary>
            /// Searched again on every read; it is null when DocumentType has no entry, so the
            /// members that use it need a known type.
            /// </summary>
            private DocumentProperties documentProperties
            {
                get
                {
                    return        ListOfDocumentProperties.Where(p => p.DocumentType == DocumentType).FirstOrDefault();
                }
            }

            #endregion

            #region Refers To and Batches and Serials

            private string refersTo;
            /// <summary>
            /// Qc batch, serial, lot data, returned from Core
            /// </summary>
            private Documents.QualityControl.QualityControlTools.QcBatchSerialLotData batchSerialLotData;
            private List<string> batchesList;
            private List<Tuple<string, string>> lotNumbersList;
            private List<SerialNumberData> serialNumbersList;

            /// <summary>
            /// Gets batch, serial, lot data
            /// </summary>
            private Documents.QualityControl.QualityControlTools.QcBatchSerialLotData BatchSerialLotData
            {
                get
                {
                    // Loaded once, on first read, and only when an item code exists and the
                    // document has a positive entry or is a batch retest; otherwise it stays null.
                    // The BatchNumber sent is the value at that first read.
                    if (batchSerialLotData == null && !String.IsNullOrWhiteSpace(ItemCode))
                    {
                        if (DocEntry > 0 || documentProperties.TransactionType == "BT")
                        {
                            batchSerialLotData = Documents.QualityControl.QualityControlTools.GetBatchLotSerialData(Token, ItemCode, DocEntry, BatchNumber, documentProperties);
                        }
                    }
                    return batchSerialLotData;
                }
            }

            /// <summary>
            /// Gets list of batches
            /// </summary>
            public List<string> BatchesList
            {
                get
                {
                    if (batchesList == null)
                    {
                        // Kept after the first read; it relies on BatchSerialLotData having been
                        // loaded.
                        batchesList = this.BatchSerialLotData.Batches;
                    }
                    return batchesList;
                }
            }

            /// <summary>
            /// Gets list of batch and lot tuples
            /// </summary>
            public List<Tuple<string, string>> LotNumbersList
            {
                get
                {
                    if (lotNumbersList == null)
                    {
                        // Lots are taken only when the item refers to lots; any other item gets an
                        // empty list.
                        lotNumbersList = this.RefersTo == "L" ? this.BatchSerialLotData.Lots : new List<Tuple<string, string>>();
                    }
                    return lotNumbersList;
                }
            }

            /// <summary>
            /// Gets list of serial numbers
            /// </summary>
            public List<SerialNumberData> SerialNumbersList
            {
                get
                {
                    if (serialNumbersList == null)
                    {
                        // Kept after the first read like the batch list, and relies on the same
                        // loaded data.
                        serialNumbersList = this.BatchSerialLotData.Serials;
                    }
                    return serialNumbersList;
                }
            }

            #endregion

            /// <summary>
            /// Initializes a new instance of the <see cref="QCTestItemData" /> class.
            /// </summary>
            /// <param name="token">The token.</param>
            /// <param name="itemCode">The item code.</param>
            /// <param name="documentNumber">The document number.</param>
            /// <param name="documentType">Document Type</param>
            /// <param name="testProtocolNumber">The test protocol number.</param>
            /// <param name="businessPartnerCode">The business partner code.</param>
            /// <param name="createPool">if set to <c>true</c> [pool].</param>
            /// <param name="numberOfSamples">The number of samples.</param>
            public QCTestItemData(string token,
                               string itemCode,
                               int documentNumber,
                               string documentType,
                               string testProtocolNumber,
                               string businessPartnerCode,
                               bool createPool = false,
                               int numberOfSamples = 0)
            {
                // Only these values are set; counter, pool, batch, lot and operation fields keep
                // their defaults until assigned.
                Token = token;
                ItemCode = itemCode;
                DocEntry = documentNumber;
                DocumentType = documentType;
                TestProtocolCode = testProtocolNumber;
                BusinessPartnerCode = businessPartnerCode;
                CreatePool = createPool;
                NumberOfSamples = numberOfSamples;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="QCTestItemData" /> class.
            /// </summary>
            public QCTestItemData()
            {
            }
        }

        /// <summary>
        /// Per-type settings record; an instance built by its constructor stands for an unknown
        /// type in the lookups.
        /// </summary>
        internal class DocumentProperties
        {
            public string DocumentType;
            public string DocumentTypeDescription;
            public string TransactionType;
            public string TransactionTypeDescription;
            public string DataTableHeader;
            public string DataTableRows;
            public string TestProtocolTransactionField;
            public string BusinessPartnerTransactionField;
            public QCTestOrigin Origin;

            public DocumentProperties()
            {
                // All strings start empty, so a default instance fails the empty DocumentType
                // check in GenerateQCTtestDocumentsInternal.
                DocumentType = DocumentTypeDescription = TransactionTypeDescription = DataTableHeader = DataTableRows = TestProtocolTransactionField = BusinessPartnerTransactionField = "";
                TransactionType = "";
                Origin = QCTestOrigin.Other;
            }
        }

        /// <summary>
        /// One counter row; GetItemsToQCTests copies CloseQCTest, CounterSchemeCode and RuleCode
        /// onto the item.
        /// </summary>
        public class QCCounterData
        {
            #region Properties

            /// <summary>
            /// Gets or sets the rule code.
            /// </summary>
            internal string RuleCode { get; set; }

            /// <summary>
            /// Gets or sets the counter scheme code.
            /// </summary>
            internal string CounterSchemeCode { get; set; }

            /// <summary>
            /// Gets or sets the counter value.
            /// </summary>
            internal int CounterValue { get; set; }

            /// <summary>
            /// Gets or sets the required counter value.
            /// </summary>
            internal double RequiredCounterValue { get; set; }

            /// <summary>
            /// Gets or sets the business partner rating.
            /// </summary>
            internal int BusinessPartnerRating { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether the QC test is created closed.
            /// </summary>
            internal bool CloseQCTest { get; set; }

            #endregion
        }


        /// <summary>
        /// One quality plan row as read by GetQCPlanList.
        /// </summary>
        public class QualityPlanData
        {
            #region Properties

            /// <summary>
            /// Gets or sets the plan code.
            /// </summary>
            internal string PlanCode { get; set; }
          
            /// <summary>
            /// Gets or sets the letter code.
            /// </summary>
            internal string LetterCode { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether acceptance or rejection is obligatory.
            /// </summary>
            internal bool AcReObligatory { get; set; }

            /// <summary>
            /// Gets or sets the number of samples.
            /// </summary>
            internal int NumberOfSamples { get; set; }

            /// <summary>
            /// Gets or sets the acceptance number.
            /// </summary>
            internal int AcceptanceNumber { get; set; }

            /// <summary>
            /// Gets or sets the rejection number.
            /// </summary>
            internal int RejectionNumber { get; set; }

            /// <summary>
            /// Gets or sets the business partner rating.
            /// </summary>
            internal int BusinessPartnerRating { get; set; }

            /// <summary>
            /// Gets or sets the business partner qualification code.
            /// </summary>
            internal string BusinessPartnerQualificationCode { get; set; }
            
            #endregion
        }

        /// <summary>
        /// Snapshot of configuration and existing tests for one manufacturing order, the input of
        /// the decision overload of CanCreateQCTestsForMOR.
        /// </summary>
        public class MorQCTestData
        { 
      
            /// <summary>
            /// Manufacturing Order exists in the system or it is a new document
            /// </summary>

            public bool IsItNewMorDocument { get; set; }

            /// <summary>
            /// Manufacturing Order QCTest exists
            /// </summary>
            public bool MorQCTestExists { get; set; }
            
            /// <summary>
            /// Manufacturing Operation Order QCTest exists
            /// </summary>
            public bool MorOperationQCTestExists { get; set; }

            /// <summary>
            /// AutoCreate QC Test
            /// </summary>
            public bool AutoCreateQCTest { get; set; }

            /// <summary>
            /// Actual Manufacturing Order Status 
            /// </summary>
            public ManufacturingOrderStatus MorStatus { get; set; }

            /// <summary>
            /// Required Manufacturing Order Status for QCTest creation 
            /// </summary>
            public ManufacturingOrderStatus MorStatusRequired { get; set; }


            /// <summary>
            /// Required Manufacturing Operation Order Status for QCTest creation 
            /// </summary>
            public ManufacturingOrderStatus MorOperationStatusRequired { get; set; }

            public MorQCTestData(bool isItNewMorDocument, bool morQCTestExists, bool morOperationQCTestExists, bool autoCreateQCTest, ManufacturingOrderStatus morStatus, ManufacturingOrderStatus morStatusRequired, ManufacturingOrderStatus morOperationStatusRequired)
            {
                IsItNewMorDocument = isItNewMorDocument;
                MorQCTestExists = morQCTestExists;
                MorOperationQCTestExists = morOperationQCTestExists;
                AutoCreateQCTest = autoCreateQCTest;
                MorStatus = morStatus;
                MorStatusRequired = morStatusRequired;
                MorOperationStatusRequired = morOperationStatusRequired;
            }
        }

        /// <summary>
        /// Decision result for one manufacturing order, with one flag per test kind.
        /// </summary>
        public class MorQCTestsInfo
        {
            public bool CanCreateMorQCTest { get; set; }

            public bool CanCreateMorOperationQCTest { get; set; }
            
            /// <summary>
            /// True when at least one kind may be created; it is the return value
            /// GenerateMORQCTestDocuments checks first.
            /// </summary>
            public bool CanCreateAnyQCTest {
                get
                {
                    return CanCreateMorQCTest || CanCreateMorOperationQCTest;
                }
            }


            public MorQCTestsInfo(bool canCreateMorQCTest, bool canCreateMorOperationQCTest)
            {
                CanCreateMorQCTest = canCreateMorQCTest;
                CanCreateMorOperationQCTest = canCreateMorOperationQCTest;
            }
        }

        #region Refill Missing batch and serial number
        /// <summary>
        /// Reads the rows of the missing batch and serial query for the entry; a null or empty
        /// result gives an empty list.
        /// </summary>
        private static List<QCBatchAndSerialData> GetBAtchesAndSerialNUmbersToFill(string token, int docEntry)
        {
            List<QCBatchAndSerialData> listOfData = new List<QCBatchAndSerialData>();
            using (var ctRecordset = Query.QualityControlQueries.GetQCMissingBatchSerialNumberDataFromGoodsReceipt(token, docEntry))
            {
                int count = 0;
                if (ctRecordset == null || (count = ctRecordset.RecordCount) == 0)
                    return listOfData;
                for (var i = 0; i < count; i++)
                {
                    QCBatchAndSerialData qcTestItemData = new QCBatchAndSerialData
                    {
                        Batch = ctRecordset.Fields.Item("U_Batch").Value,
                        SysNumber = ctRecordset.Fields.Item("U_SysNumber").Value,
                        SuppSerial = ctRecordset.Fields.Item("U_SuppSerial").Value,
                        IntrSerial = ctRecordset.Fields.Item("U_IntrSerial").Value,
                        BatchId = ctRecordset.Fields.Item("U_BatchId").Value,
                        DocEntry = ctRecordset.Fields.Item("DocEntry").Value,
                        TransType = ctRecordset.Fields.Item("U_TransType").Value,
                    };

                    listOfData.Add(qcTestItemData);
                    ctRecordset.MoveNext();
                }
                return listOfData;
            }
        }

        /// <summary>
        /// Appends batch and serial lines to existing tests. Rows are grouped by DocEntry, and each
        /// group with a positive key and at least one serial or batch row loads that test, appends
        /// its lines and updates it.
        /// </summary>
        internal static CylaLia.Core.Exceptions.Result RefillListOfMissingBatchesAndSerialNumbers(string token, int docEntry)
        {
            CylaLia.Core.Exceptions.Result res = new CylaLia.Core.Exceptions.Result();
            try
            {
                // The group key is the rows' DocEntry, used below as the key of the test to load.
                foreach (var batchSerialData in GetBAtchesAndSerialNUmbersToFill(token, docEntry).GroupBy(x => x.DocEntry))
                {
                    // Rows with a system number above 0 become serial lines and rows with a
                    // non-blank batch become batch lines; one row can feed both.
                    var serialData = batchSerialData.Where(x => x.SysNumber > 0);
                    var batchData = batchSerialData.Where(x => !String.IsNullOrWhiteSpace(x.Batch));
                    int serialDataCount = serialData.Count();
                    int batchDataCount = batchData.Count();
                    int docEntryKey = batchSerialData.Key;
                    if (docEntryKey > 0 && serialDataCount + batchDataCount > 0)
                    {
                        IQualityControlTest2 qualityControlTestToRefill = UdoFactoryClass.CreateDocument(token, Core.ObjectTypes.QualityControlTest2);
                        // Loads the existing test so new lines are added after its current ones.
                        qualityControlTestToRefill.GetByKey(docEntryKey.ToString());
                        foreach (var data in serialData)
                        {
                            // Moves to the last line and adds a new one only if that line already
                            // has a system number, so an empty trailing line is reused. Example:
                            // lines S1 and empty; the first row fills the empty line, Add appends
                            // another empty line, and the next row fills that one.
                            qualityControlTestToRefill.SerialNumbers.SetCurrentLine(qualityControlTestToRefill.SerialNumbers.Count - 1);
                            if (qualityControlTestToRefill.SerialNumbers.U_SysNumber > 0)
                            {
                                qualityControlTestToRefill.SerialNumbers.Add();
                            }

                            qualityControlTestToRefill.SerialNumbers.U_SysNumber = data.SysNumber;
                            qualityControlTestToRefill.SerialNumbers.U_SuppSerial = data.SuppSerial;
                            qualityControlTestToRefill.SerialNumbers.U_IntrSerial = data.IntrSerial;
                            qualityControlTestToRefill.SerialNumbers.U_BatchId = data.BatchId;

                            qualityControlTestToRefill.SerialNumbers.Add();
                        }

                        foreach (var data in batchData)
                        {
                            // Same reuse rule for batch lines, judged by a blank U_Batch.
                            qualityControlTestToRefill.Batches.SetCurrentLine(qualityControlTestToRefill.Batches.Count - 1);
                            if (!String.IsNullOrWhiteSpace(qualityControlTestToRefill.Batches.U_Batch))
                            {
                                qualityControlTestToRefill.Batches.Add();
                            }

                            qualityControlTestToRefill.Batches.U_Batch = data.Batch;
                            qualityControlTestToRefill.Batches.Add();
                        }

                        // Saved once per test after all its lines are appended.
                        qualityControlTestToRefill.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining groups; the message names the entry passed in,
                // not the test being refilled.
                res.Add(new CylaLia.Core.Exceptions.Error(Translation.GetTranslatedMessage("CT_PF_RefillListOfMissingBatchesAndSerialNumbers_Error", docEntry, ex.Message)));
            }

            return res;
        }
        #endregion
        /// <summary>
        /// Row holder for the refill query, one per batch or serial row.
        /// </summary>
        private class QCBatchAndSerialData
        {
            internal string Batch { get; set; }
            internal int SysNumber { get; set; }
            internal string SuppSerial { get; set; }
            internal string IntrSerial { get; set; }
            internal string BatchId { get; set; }
            internal int DocEntry { get; set; }
            internal string TransType { get; set; }
        }
    }
}
