using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization;
using CylaLia.ProcessForce.API.Documents.LicencePlate;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using StockTransfer = SAPbobsCOM.StockTransfer;

namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization.Manager
{
    /// <summary>
    /// PostSharp applies the "extreeme" log profile to public members only. The private helpers
    /// below are not logged by this attribute.
    /// </summary>
    [Log("extreeme", AttributePriority = 10, AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    public class DraftDocumentAuthorizationManager
    {
        /// <summary>
        /// A main method, that creates a "DRAFT"-type document data entity.
        /// </summary>
        public static bool CreateDraftDocument(string Token, StockTransferDocument draftDocument)
        {
            return CreateDraftDocument(Token, draftDocument, typeof(StockTransferDocument));
        }

        /// <summary>
        /// A main method, that validates a "DRAFT"-type document by adding it within a transaction, which is rolled back afterwards.
        /// </summary>
        public static bool ValidateDraftDocument(string Token, StockTransferDocument draftDocument)
        {
            // Returns true only if the transfer could be added. The addition itself is rolled
            // back.
            return CreateDocument(Token, draftDocument, true);
        }

        /// <summary>
        /// A main method, that authorizes an individual "DRAFT"-type document.
        /// </summary>
        public static bool AuthorizeDraftDocument(string Token, int docEntry, DraftDocumentType docType)
        {
            // Posts the real transfer from the stored draft, moves its plates and marks the
            // authorization record. The draft itself is not changed here.
            return CreateDocument(Token, docEntry, docType);
        }

        /// <summary>
        /// A method that extracts a License Plate Code (string), based on the Item Code value, stored in Item Master Data.
        /// </summary>
        public static string ExtractLicensePlateCodeFromOITMCode(string itemMasterDataCode)
        {
            // Keeps the last eight characters. For example, "ITEMAB12345678" gives "12345678". A
            // code of eight characters or fewer is returned whole. An empty code makes Aggregate
            // throw InvalidOperationException, and a null code throws ArgumentNullException.
            return itemMasterDataCode.Reverse().Take(8).Reverse().Select(x => x.ToString()).Aggregate((x, y) => x + y);
        }

        /// <summary>
        /// A method that gets a Data Authorization's Unique Code (string), based on the DocEntry and DocType values.
        /// </summary>
        public static string GetAuthorizationCode(string token, int docEntry, DraftDocumentType docType)
        {
            // DocEntry 0 returns an empty string without querying. A missing row or any error also
            // gives an empty string.
            if (docEntry == 0)
            {
                return string.Empty;
            }

            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ODDA";
                qm.SetSimpleResultFields(new string[1] { "Code" });
                qm.SetSimpleWhereFields(new string[2] { "U_DocEntry", "U_DocType" });

                using (CTRecordset recordset = qm.ExecuteSimpleParameters(token, new object[2] { docEntry, (int)docType }))
                {
                    if (recordset.RecordCount == 0)
                    {
                        return "";
                    }

                    // If more than one row matches DocEntry and type, the Code of the first row is
                    // returned.
                    return recordset.Fields.Item("Code").Value;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A method that gets a collection (List) of Draft Document objects.
        /// </summary>
        public static List<DraftDocument> GetDraftDocuments()
        {
            return GetDraftDocuments(false);
        }

        /// <summary>
        /// A method that gets a collection (List) of Draft Document objects, which are not authorized.
        /// </summary>
        public static List<DraftDocument> GetNonAuthorizedDraftDocuments()
        {
            return GetDraftDocuments(true);
        }


        #region Private methods

        /// <summary>
        /// A private method, which converts Draft document to new valid SAP Document and adds it to the T-SQL Database.
        /// </summary>
        private static bool CreateDocument(string Token, object docData, bool docRollback)
        {
            // Only StockTransferDocument input is supported, and any other type throws before
            // anything is added.
            if (docData.GetType() != typeof(StockTransferDocument))
            {
                throw new Exception("To be implemented.");
            }

            try
            {
                StockTransfer document = ConvertToDocument(Token, docData as StockTransferDocument);
                document = ExtractLicensePlateItemCodes(Token, document);
                // Plate expansion can leave lines without an item code, and those lines are
                // removed before Add. This pass must run after ExtractLicensePlateItemCodes.
                for (int lineIndex = 0; lineIndex < document.Lines.Count; lineIndex++)
                {
                    document.Lines.SetCurrentLine(lineIndex);
                    if (string.IsNullOrEmpty(document.Lines.ItemCode))
                    {
                        document.Lines.Delete();
                        // Deleting shifts the following lines down one place, so the index is
                        // stepped back to check the line that now occupies this slot. For example,
                        // with lines A, "", "", B, index 1 is deleted, then index 1 is checked
                        // again and deleted, and B ends at index 1.
                        lineIndex--;
                    }
                }

                // The transfer is added only inside a transaction, so the check goes through the
                // full posting logic without leaving a posted document.
                StartTransaction(Token);
                int statusCode;
                // The Add is always rolled back right away, so validation never leaves a stock
                // movement behind. The method returns true only when Add returned 0.
                try
                {
                    statusCode = document.Add();
                }
                finally
                {
                    RollbackTransaction(Token);   // ROLLBACK.
                }

                if (statusCode != 0)
                {
                    return false;                 // There occurred an error.
                }

                return true;                      // Generation succeeded. Rollback processed.
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new Exception("An unexpected error occurred during the creation, validation and/or rollbacking of a Stock Transfer document.", e);
            }
            catch (Exception e)
            {
                throw new Exception("An unexpected error occurred during the creation, validation and/or rollbacking of a Stock Transfer document.", e);
            }
        }

        /// <summary>
        /// A private method, which converts Draft Document to new valid SAP Document and adds it to the T-SQL Database.
        /// </summary>
        private static bool CreateDocument(string Token, int docEntry, DraftDocumentType docType)
        {
            // Only stock transfer drafts can be authorized; other types throw.
            if (docType != DraftDocumentType.StockTransfer)
            {
                throw new Exception("To be implemented.");
            }

            try
            {
                IStockTransfer draftDocument = null;
                string sourceWarehouseCode, destinationWarehouseCode;

                draftDocument = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oStockTransferDraft);
                draftDocument.GetByKey(docEntry);
                sourceWarehouseCode = GetSourceWarehouseCode(draftDocument);
                // The destination is read from the first draft line only, so every plate in the
                // authorization is moved to that line's warehouse.
                destinationWarehouseCode = GetDestinationWarehouseCode(draftDocument);

                StockTransfer document = ConvertToDocument(Token, draftDocument);
                string prefix = GetLicensePlatePrefix(Token);
                document = ExtractLicensePlateItemCodes(Token, document);
                for (int lineIndex = 0; lineIndex < document.Lines.Count; lineIndex++)
                {
                    document.Lines.SetCurrentLine(lineIndex);
                    if (string.IsNullOrEmpty(document.Lines.ItemCode))
                    {
                        document.Lines.Delete();
                        // Same as in the validation path: stepping back after Delete makes sure
                        // the line that moves into this slot is also checked.
                        lineIndex--;
                    }
                }


                int addStatus = document.Add();
                if (addStatus != 0)
                {
                    // A non-zero result is turned into an exception carrying the company's last
                    // error text and the status code.
                    throw new Exception($"{"An expected error occurred during the creation of a new Stock Transfer document"}: {CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription()} [{addStatus.ToString()}]");
                }


                // Getting the Item Code values
                IDraftDocumentAuthorization authorizationEntries = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.DraftDocumentAuthorization) as IDraftDocumentAuthorization;
                authorizationEntries.GetByKey(GetAuthorizationCode(Token, docEntry, docType));                   // Getting data by Code
                // Plate codes come from the item codes stored on the authorization record when the
                // draft was created, not from the expanded transfer lines.
                List<string> licensePlateCodeValues = GetLicensePlateCodes(Token, authorizationEntries);
                ILicencePlate licensePlateDocument = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.LicensePlate) as ILicencePlate;
                for (int codeValue = 0; codeValue < licensePlateCodeValues.Count; codeValue++)
                {
                    licensePlateDocument.GetByKey(licensePlateCodeValues[codeValue]);

                    // The plate is first changed with the source warehouse and false, then with
                    // the destination and true. U_WhsCode is then set to the destination, and
                    // Update persists all three.
                    licensePlateDocument.ChangeWarehouseCode(sourceWarehouseCode, false);
                    licensePlateDocument.ChangeWarehouseCode(destinationWarehouseCode, true);
                    licensePlateDocument.U_WhsCode = destinationWarehouseCode;
                    licensePlateDocument.Update();
                }

                // The record is marked authorized only after the transfer was added and every
                // plate was updated. If any earlier step throws, the flag stays "N".
                authorizationEntries.U_IsAuthorized = "Y";
                authorizationEntries.Update();

                return true;
            }
            catch (Exception e)
            {
                throw new Exception("An unexpected error occurred during the creation of a Stock Transfer document.", e);
            }
        }

        /// <summary>
        /// A private method, which converts a given draft document into the SAP's ItemMasterData input and adds a new "DRAFT"-type document to the T-SQL Database.
        /// </summary>
        private static bool CreateDraftDocument(string Token, object docData, Type documentType)
        {
            // Only StockTransferDocument is accepted. The type check runs before the try block, so
            // a wrong type skips the finally reset.
            if (documentType != typeof(StockTransferDocument))
            {
                throw new Exception("To be implemented.");
            }

            try
            {
                // Plate items are made inventory items before the draft is added. The finally
                // block sets them back to non-inventory on success and on failure. Afterwards the
                // flag is always tNO, whatever it was before this call.
                ChangeInventoryItemData(Token, docData as StockTransferDocument, true);
                IStockTransfer document = ConvertToDraftDocument(Token, docData as StockTransferDocument);
                int addStatus = document.Add();

                if (addStatus != 0)
                {
                    // The company's last error text and the status code are put into the message.
                    // The finally block still resets the inventory flags.
                    throw new Exception($"{"An expected error occurred during the creation of a new Draft Stock Transfer document"}: {CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription()} [{addStatus.ToString()}]");
                }
                // GetNewObjectKey returns the key of the last object added on this company. It
                // must be read before any other Add, which includes the authorization entry that
                // follows.
                int addedDocumentKey = Convert.ToInt32(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetNewObjectKey());
                CreateAuthorizationEntry(Token, addedDocumentKey, document);
                
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("An unexpected error occurred during the creation of a Draft Stock Transfer document.", e);
            }
            finally
            {
                ChangeInventoryItemData(Token, docData as StockTransferDocument, false);
            }
        }

        /// <summary>
        /// A private method, which changes the "Inventory Item" option in the entering document, in order to  "Draft"-type document.
        /// </summary>
        private static bool ChangeInventoryItemData(string Token, StockTransferDocument document, bool enableInventoryItem)
        {
            try
            {
                SAPbobsCOM.Items inventoryItemData = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as SAPbobsCOM.Items;

                foreach (StockTransferData data in document.Data)
                {
                    // Only plate lines that have an item code are changed; all other lines are
                    // left as they are.
                    if (data.IsLicensePlate && !string.IsNullOrEmpty(data.ItemCode))
                    {
                        inventoryItemData.GetByKey(data.ItemCode);

                        // Checking the reachability of Inventory Data of the currently selected Item Master Data
                        if (!string.IsNullOrEmpty(inventoryItemData.ItemCode))
                        {
                            if (enableInventoryItem)
                            {
                                inventoryItemData.InventoryItem = BoYesNoEnum.tYES;
                            }
                            else
                            {
                                inventoryItemData.InventoryItem = BoYesNoEnum.tNO;
                            }
                        }


                        // Update runs for every plate line, and a non-zero result stops the loop
                        // with an exception naming the item.
                        if (inventoryItemData.Update() != 0)
                        {
                            throw new Exception($"{"It could not be possible to change the \"Inventory Item\" option for "}{data.ItemCode}{" item."}");
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// A private method, that rollbacks the current transaction.
        /// </summary>
        private static void RollbackTransaction(string Token)
        {
            CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
        }

        /// <summary>
        /// A private method, that commits the current transaction.
        /// </summary>
        private static void CommitTransaction(string Token)
        {
            CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
        }

        /// <summary>
        /// A private method, that starts a new temporary transaction.
        /// </summary>
        private static void StartTransaction(string Token)
        {
            CylaLia.Core.Connection.ConnectionHolder.StartTransaction(Token);
        }

        /// <summary>
        /// A private method, that gets System.Collection.List collection, which contains License Plate Item Code values from given document collection.
        /// </summary>
        private static List<string> GetLicensePlateCodes(string Token, IDraftDocumentAuthorization draftDoc)
        {
            List<string> licensePlateCodeValues = new List<string>();

            try
            {
                foreach (IDraftDocumentAuthorizationItemCodes data in draftDoc.ItemCodes)
                {
                    string currentItemCode = data.U_ItemCode;
                    if (IsLicensePlateCode(Token, currentItemCode))
                    {
                        GetLicensePlateData(Token, currentItemCode, licensePlateCodeValues);
                    }
                }

                return licensePlateCodeValues;
            }
            catch (Exception e)
            {
                throw new Exception("An unexpected error occurred during getting License Plate Code values.", e);
            }
        }

        /// <summary>
        /// A private method, which gets a Prefix symbol, which a License Plate Item Code is based on.
        /// </summary>
        private static string GetLicensePlatePrefix(string Token)
        {
            try
            {
                GeneralService gs = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService().GetGeneralService("CT_PF_Config");
                GeneralDataParams gsParams = gs.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
                // If the parameters interface cannot be obtained, an empty prefix is returned
                // instead of an exception.
                if (gsParams == null)
                {
                    return string.Empty;
                }

                // The configuration is read from the record with Code "1". The prefix is taken
                // from its U_LplPrefix field.
                gsParams.SetProperty("Code", "1");
                GeneralData resultData = gs.GetByParams(gsParams);
                return (string)resultData.GetProperty("U_LplPrefix");
            }
            catch (Exception e)
            {
                throw new Exception("An unexpected error occurred during getting License Plates' Prefix value.", e);
            }
        }

        /// <summary>
        /// A private method, which creates an ILicencePlate handler and init its Code property, and afterwards pulls the data into results variable.
        /// </summary>
        private static void GetLicensePlateData(string Token, string itemCode, List<string> results)
        {
            ILicencePlate licensePlate = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.LicensePlate) as ILicencePlate;
            if (licensePlate == null)
            {
                throw new Exception();
            }

            try
            {
                // The configured prefix is stripped to get the plate key, and every occurrence is
                // removed, not only a leading one. For example, prefix "LP" and item "LP00001234"
                // give "00001234". A null prefix makes Replace throw ArgumentNullException, and an
                // empty prefix makes it throw ArgumentException.
                itemCode = itemCode.Replace(GetLicensePlatePrefix(Token), string.Empty);
                licensePlate.GetByKey(itemCode);
                // The plate's own code is added before its nested plates, so the list is
                // depth-first with each parent ahead of its children.
                results.Add(licensePlate.Code);

                foreach (CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlateItems itemData in licensePlate.Items)
                {
                    // Only content rows with U_LplComp equal to 1 are followed further as nested
                    // plates. Any other value is treated as plain stock.
                    if (itemData.U_LplComp == 1)
                    {
                        GetLicensePlateData(Token, itemData.U_ItemCode, results);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("An unexpected error occurred during getting the data of License Plate.", e);
            }
        }

        /// <summary>
        /// A private method, that checks if the given Code value is licensed as License Plate item code.
        /// </summary>
        private static bool IsLicensePlateCode(string Token, string code)
        {
            bool result = false;

            // Getting data about "IsLicensePlate" property
            SAPbobsCOM.Items itemMasterData = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as SAPbobsCOM.Items;
            if (itemMasterData == null)
            {
                throw new Exception();
            }

            try
            {
                itemMasterData.GetByKey(code);

                // Checking the reachability of custom field.
                dynamic isLicensePlate = itemMasterData.UserFields.Fields.Item("U_LicPlate").Value;
                // Only the exact text "True" counts as a plate here. An empty field, or text in
                // any other case, gives false.
                if (!string.IsNullOrEmpty(isLicensePlate) && isLicensePlate.Equals("True"))
                {
                    result = true;
                }

                // Releases the COM wrapper of the Items object right away instead of waiting for
                // the garbage collector. It must stay after the last read of itemMasterData.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(itemMasterData);     // Connected to a GC (Garbage Collector) issue.
                return result;
            }
            catch (Exception e)
            {
                throw new Exception("An unexpected error occurred during checking of Item Master Data.", e);
            }
        }

        /// <summary>
        /// A private method, which converts the Draft Document entity into the proper SAP Stock Transfer transaction object (Warehouse Document).
        /// </summary>
        private static StockTransfer ConvertToDocument(string Token, IStockTransfer draftDocument)
        {
            if (draftDocument == null)
            {
                throw new Exception("The given Draft Stock Transfer document cannot be null.");
            }

            StockTransfer document = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oStockTransfer);
            document.FromWarehouse = draftDocument.FromWarehouse;
            document.DocDate = draftDocument.DocDate;
            document.TaxDate = draftDocument.TaxDate;
            // Comments receive the local creation time in 24-hour "yyyy-MM-dd HH:mm:ss" form.
            // Nothing from the draft's comments is copied.
            document.Comments = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            for (int lineIndex = 0; lineIndex < draftDocument.Lines.Count; lineIndex++)
            {
                draftDocument.Lines.SetCurrentLine(lineIndex);
                document.Lines.ItemCode = draftDocument.Lines.ItemCode;
                document.Lines.WarehouseCode = draftDocument.Lines.WarehouseCode;
                document.Lines.Quantity = draftDocument.Lines.Quantity;

                // Batches are copied only when the draft line has at least one batch row and the
                // current batch number is non-empty. Lines without batches keep the default empty
                // batch row.
                if (draftDocument.Lines.BatchNumbers.Count != 0 && !string.IsNullOrEmpty(draftDocument.Lines.BatchNumbers.BatchNumber))
                {
                    // The current document is batch-managed
                    for (int batch = 0; batch < draftDocument.Lines.BatchNumbers.Count; batch++)
                    {
                        draftDocument.Lines.BatchNumbers.SetCurrentLine(batch);
                        document.Lines.BatchNumbers.BatchNumber = draftDocument.Lines.BatchNumbers.BatchNumber;
                        document.Lines.BatchNumbers.Quantity = draftDocument.Lines.BatchNumbers.Quantity;

                        // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                        if (batch < draftDocument.Lines.BatchNumbers.Count - 1)
                        {
                            document.Lines.BatchNumbers.Add();
                        }
                    }
                }
                // Serial numbers are copied only when the current serial row has a positive system
                // number.
                if (draftDocument.Lines.SerialNumbers.Count != 0 && draftDocument.Lines.SerialNumbers.SystemSerialNumber > 0)
                {
                    // The current document is serial number-managed
                    for (int serialNumber = 0; serialNumber < draftDocument.Lines.SerialNumbers.Count; serialNumber++)
                    {
                        draftDocument.Lines.SerialNumbers.SetCurrentLine(serialNumber);
                        document.Lines.SerialNumbers.SystemSerialNumber = draftDocument.Lines.SerialNumbers.SystemSerialNumber;
                        document.Lines.SerialNumbers.InternalSerialNumber = draftDocument.Lines.SerialNumbers.InternalSerialNumber;
                        document.Lines.SerialNumbers.ManufacturerSerialNumber = draftDocument.Lines.SerialNumbers.ManufacturerSerialNumber;
                        document.Lines.SerialNumbers.BatchID = draftDocument.Lines.SerialNumbers.BatchID;

                        // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                        if (serialNumber < draftDocument.Lines.SerialNumbers.Count - 1)
                        {
                            document.Lines.SerialNumbers.Add();
                        }
                    }
                }

                // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                if (lineIndex < draftDocument.Lines.Count - 1)
                {
                    document.Lines.Add();
                }
            }
            return document;
        }

        /// <summary>
        /// A private method, which converts the StockTransferDocument (given) entity into the proper SAP Stock Transfer transaction object (Warehouse Document).
        /// </summary>
        private static StockTransfer ConvertToDocument(string Token, StockTransferDocument document)
        {
            if (document == null)
            {
                throw new Exception("The given StockTransferDocument data cannot be null.");
            }

            StockTransfer stockTransferDocument = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oStockTransfer);
            stockTransferDocument.FromWarehouse = document.SourceWarehouseCode;
            stockTransferDocument.DocDate = document.DocumentDate;
            stockTransferDocument.TaxDate = document.TaxDate;
            stockTransferDocument.Comments = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            for (int lineIndex = 0; lineIndex < document.Data.Count; lineIndex++)
            {
                stockTransferDocument.Lines.SetCurrentLine(lineIndex);
                stockTransferDocument.Lines.ItemCode = document.Data[lineIndex].ItemCode;
                stockTransferDocument.Lines.WarehouseCode = document.Data[lineIndex].DestinationWarehouseCode;
                stockTransferDocument.Lines.Quantity = document.Data[lineIndex].Quantity;

                /* Only managed item, can be here processed - in accordance
                 * to the conditions and rules formulated in the Process Force - SAP BO
                 * (Stock Transfers window).
                 * 
                 * So, the collect of data can be realized in the, so-called 'prohibited way'.
                 */
                if (document.Data[lineIndex].ManagementType == StockTransferDataManagementType.Batches)
                {
                    // The current document is batch-managed
                    for (int batch = 0; batch < document.Data[lineIndex].BatchNumbers.Count; batch++)
                    {
                        stockTransferDocument.Lines.BatchNumbers.Quantity = document.Data[lineIndex].BatchNumbers[batch].Quantity;
                        stockTransferDocument.Lines.BatchNumbers.BatchNumber = document.Data[lineIndex].BatchNumbers[batch].BnDistNumber;

                        // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                        if (batch < document.Data[lineIndex].BatchNumbers.Count - 1)
                        {
                            stockTransferDocument.Lines.BatchNumbers.Add();
                        }
                    }
                }
                else if (document.Data[lineIndex].ManagementType == StockTransferDataManagementType.SerialNumbers)
                {
                    // The current document is serial number-managed
                    for (int serialNumber = 0; serialNumber < document.Data[lineIndex].BatchNumbers.Count; serialNumber++)
                    {
                        stockTransferDocument.Lines.SerialNumbers.SystemSerialNumber = document.Data[lineIndex].BatchNumbers[serialNumber].SnSysNumber;
                        stockTransferDocument.Lines.SerialNumbers.InternalSerialNumber = document.Data[lineIndex].BatchNumbers[serialNumber].SnDistNumber;
                        stockTransferDocument.Lines.SerialNumbers.ManufacturerSerialNumber = document.Data[lineIndex].BatchNumbers[serialNumber].SnMnfNumber;
                        stockTransferDocument.Lines.SerialNumbers.BatchID = document.Data[lineIndex].BatchNumbers[serialNumber].SnLotNumber;

                        // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                        if (serialNumber < document.Data[lineIndex].BatchNumbers.Count - 1)
                        {
                            stockTransferDocument.Lines.SerialNumbers.Add();
                        }
                    }
                }

                // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                if (lineIndex < document.Data.Count - 1)
                {
                    stockTransferDocument.Lines.Add();
                }
            }
            return stockTransferDocument;
        }

        /// <summary>
        /// A private method, which converts the StockTransferDocument entity into the proper SAP Stock Transfer "Draft"-type object.
        /// </summary>
        private static IStockTransfer ConvertToDraftDocument(string Token, StockTransferDocument document)
        {
            if (document == null)
            {
                throw new Exception("The given StockTransferDocument data cannot be null.");
            }

            // ValidateDocument throws on invalid data, so an invalid document fails here with the
            // validator's message.
            if (ValidateDocument(document))
            {
                IStockTransfer draftDocument = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oStockTransferDraft);
                // The draft is stored as a stock transfer draft, so it can be loaded later as
                // oStockTransferDraft and posted as oStockTransfer.
                draftDocument.DocObjectCode = BoObjectTypes.oStockTransfer;
                draftDocument.FromWarehouse = document.SourceWarehouseCode;
                draftDocument.DocDate = document.DocumentDate;
                draftDocument.TaxDate = document.TaxDate;
                draftDocument.Comments = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                for (int lineIndex = 0; lineIndex < document.Data.Count; lineIndex++)
                {
                    draftDocument.Lines.SetCurrentLine(lineIndex);
                    draftDocument.Lines.ItemCode = document.Data[lineIndex].ItemCode;
                    draftDocument.Lines.WarehouseCode = document.Data[lineIndex].DestinationWarehouseCode;
                    draftDocument.Lines.Quantity = document.Data[lineIndex].Quantity;

                    /* Only managed item, can be here processed - in accordance
                     * to the conditions and rules formulated in the Process Force - SAP BO
                     * (Stock Transfers window).
                     * 
                     * So, the collect of data can be realized in the, so-called 'prohibited way'.
                     */
                    if (document.Data[lineIndex].ManagementType == StockTransferDataManagementType.Batches)
                    {
                        // The current document is batch-managed
                        for (int batch = 0; batch < document.Data[lineIndex].BatchNumbers.Count; batch++)
                        {
                            draftDocument.Lines.BatchNumbers.Quantity = document.Data[lineIndex].BatchNumbers[batch].Quantity;
                            draftDocument.Lines.BatchNumbers.BatchNumber = document.Data[lineIndex].BatchNumbers[batch].BnDistNumber;

                            // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                            if (batch < document.Data[lineIndex].BatchNumbers.Count - 1)
                            {
                                draftDocument.Lines.BatchNumbers.Add();
                            }
                        }
                    }
                    else if (document.Data[lineIndex].ManagementType == StockTransferDataManagementType.SerialNumbers)
                    {
                        // The current document is serial number-managed
                        for (int serialNumber = 0; serialNumber < document.Data[lineIndex].BatchNumbers.Count; serialNumber++)
                        {
                            draftDocument.Lines.SerialNumbers.SystemSerialNumber = document.Data[lineIndex].BatchNumbers[serialNumber].SnSysNumber;
                            draftDocument.Lines.SerialNumbers.InternalSerialNumber = document.Data[lineIndex].BatchNumbers[serialNumber].SnDistNumber;
                            draftDocument.Lines.SerialNumbers.ManufacturerSerialNumber = document.Data[lineIndex].BatchNumbers[serialNumber].SnMnfNumber;
                            draftDocument.Lines.SerialNumbers.BatchID = document.Data[lineIndex].BatchNumbers[serialNumber].SnLotNumber;

                            // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                            if (serialNumber < document.Data[lineIndex].BatchNumbers.Count - 1)
                            {
                                draftDocument.Lines.SerialNumbers.Add();
                            }
                        }
                    }

                    // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                    if (lineIndex < document.Data.Count - 1)
                    {
                        draftDocument.Lines.Add();
                    }
                }
                return draftDocument;
            }
            
            throw new Exception("The SAP Business One's Draft Stock Transfer document cannot be created due to incorrect data.");
        }

        /// <summary>
        /// A private method, which validates the correctness of a Draft document.
        /// </summary>
        private static bool ValidateDocument(StockTransferDocument document)
        {
            if (string.IsNullOrEmpty(document.SourceWarehouseCode))
            {
                throw new Exception("The Code of a source Warehouse must be defined.");
            }

            // DateTime.MinValue and MaxValue mark an unset date and are rejected. All other dates
            // are accepted.
            if (document.DocumentDate == DateTime.MinValue || document.DocumentDate == DateTime.MaxValue)
            {
                throw new Exception("The given Document Date value is not valid.");
            }

            if (document.TaxDate == DateTime.MinValue || document.TaxDate == DateTime.MaxValue)
            {
                throw new Exception("The given Tax Date value is not valid.");
            }

            // A null or empty line list is rejected before any line is validated.
            if (document.Data == null || document.Data.Count == 0)
            {
                throw new Exception("There must be at least one Item Master Data defined for the Stock Transfer document.");
            }

            for (int dataIndex = 0; dataIndex < document.Data.Count; dataIndex++)
            {
                try
                {
                    ValidateDocumentData(document.Data[dataIndex]);
                }
                catch (Exception e)
                {
                    // The inner error is wrapped and given the index of the failing line, so the
                    // caller can tell which line was wrong.
                    throw new Exception($"{"The data of particular Stock Transfer Document's child with following index is incorrect"}: {dataIndex.ToString()}.", e);
                }
            }

            return true;
        }

        /// <summary>
        /// A private method, which validates the correctness of a Draft document data.
        /// </summary>
        private static bool ValidateDocumentData(StockTransferData data)
        {
            if (string.IsNullOrEmpty(data.DestinationWarehouseCode))
            {
                throw new Exception("The Code of a destination Warehouse must be defined.");
            }

            if (string.IsNullOrEmpty(data.ItemCode))
            {
                throw new Exception("The Code of an Item Master Data must be defined.");
            }

            // Zero and negative quantities are both rejected.
            if (data.Quantity <= 0)
            {
                throw new Exception("Incorrect Quantity value.");
            }

            if (data.ManagementType == StockTransferDataManagementType.Batches)
            {
                Double currentQuantity = 0;
                for (int batchIndex = 0; batchIndex < data.BatchNumbers.Count; batchIndex++)
                {
                    currentQuantity += data.BatchNumbers[batchIndex].Quantity;
                }

                // For a batch-managed line, the batch quantities must add up exactly to the line
                // quantity. For example, 2.5 + 1.5 matches 4. Serial-managed lines have no such
                // check here.
                if (data.Quantity != currentQuantity)
                {
                    throw new Exception("The quantity defined for Item Master Data does not match the quantity defined within its batch number collection.");
                }
            }
            
            return true;          
        }

        /// <summary>
        /// A private method, which gets the Draft Documents stored in the T-SQL database.
        /// </summary>
        private static List<DraftDocument> GetDraftDocuments(bool onlyNonAuthorized)
        {
            List<DraftDocument> result = new List<DraftDocument>();
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ODDA";
                qm.SetSimpleResultFields(new string[3] { "U_DocEntry", "U_DocType", "U_IsAuthorized" });

                if (onlyNonAuthorized)
                {
                    qm.SetSimpleWhereFields(new string[1] { "U_IsAuthorized" });
                }


                // With the filter, only records whose U_IsAuthorized is "N" are returned. Without
                // it, every record is returned.
                using (CTRecordset getDocumentsRecordset = onlyNonAuthorized ? qm.ExecuteSimpleParameters("", new object[1] { "N" }) : qm.ExecuteSimpleParameters("", new object[0]))
                {
                    int documentCount = getDocumentsRecordset.RecordCount;
                    if (documentCount == 0)
                    {
                        // Returns null, not an empty list, when no row matches. Callers get null
                        // both here and on any error.
                        return null;
                    }

                    for (int index = 0; index < documentCount; index++)
                    {
                        // Fields are read by position: 0 is U_DocEntry, 1 is U_DocType and 2 is
                        // U_IsAuthorized, in the order set by SetSimpleResultFields. Reordering
                        // that array changes this mapping.
                        result.Add(new DraftDocument(Convert.ToInt32(getDocumentsRecordset.Fields.Item(0).Value), Convert.ToInt32(getDocumentsRecordset.Fields.Item(1).Value),
                            getDocumentsRecordset.Fields.Item(2).Value.ToString()));
                        getDocumentsRecordset.MoveNext();
                    }
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A private method, which gets "From_Warehouse" parameter, where the assets will be transfered from.
        /// </summary>
        private static string GetSourceWarehouseCode(IStockTransfer draftDocument)
        {
            // An empty source warehouse stops authorization before anything is posted.
            if (string.IsNullOrEmpty(draftDocument.FromWarehouse))
            {
                throw new Exception("The Code value of a source Warehouse is not defined");
            }

            return draftDocument.FromWarehouse;
        }

        /// <summary>
        /// A private method, which gets "To_Warehouse" parameter, where the assets will be transfered to.
        /// </summary>
        private static string GetDestinationWarehouseCode(IStockTransfer draftDocument)
        {
            if (draftDocument.Lines.Count == 0)
            {
                throw new Exception("There is no Item Master Data defined in given Draft Stock Transfer document.");
            }

            draftDocument.Lines.SetCurrentLine(0);
            if (string.IsNullOrEmpty(draftDocument.Lines.WarehouseCode))
            {
                throw new Exception("The Code value of a destination Warehouse is not defined");
            }

            return draftDocument.Lines.WarehouseCode;
        }

        /// <summary>
        /// A private method, which creates a new Data Authorization instance, based on the created "DRAFT"-type document.
        /// </summary>
        private static bool CreateAuthorizationEntry(string Token, int draftDocEntry, IStockTransfer draftDocumentData)
        {
            try
            {
                IDraftDocumentAuthorization authorizationEntries = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.DraftDocumentAuthorization) as IDraftDocumentAuthorization;
                authorizationEntries.U_DocEntry = draftDocEntry;                                                                 // DocEntry
                authorizationEntries.U_DocType = 67;
                authorizationEntries.U_IsAuthorized = "N";                                                                       // Not authorized
                authorizationEntries.Add();

                // The Code of the new record is only known after Add, so the record is reloaded by
                // looking up its DocEntry and type before the item codes are written.
                authorizationEntries.GetByKey(GetAuthorizationCode(Token, draftDocEntry, DraftDocumentType.StockTransfer));              // Getting data by Code
                for (int index = 0; index < draftDocumentData.Lines.Count; index++)
                {
                    draftDocumentData.Lines.SetCurrentLine(index);
                    // The first item code fills the row the collection already has. ItemCodes.Add
                    // is called only between rows, so N draft lines give N-1 Add calls.
                    authorizationEntries.ItemCodes.U_ItemCode = draftDocumentData.Lines.ItemCode;

                    // Connected with a SAP transaction control logics - "use" operator does not exist - Add() must be executed.
                    if (index < draftDocumentData.Lines.Count - 1)
                    {
                        authorizationEntries.ItemCodes.Add();
                    }
                }

                authorizationEntries.Update();
            }
            catch (Exception e)
            {
                throw new Exception("An unexpected exception occurred during adding the authorization data.", e);
            }

            return true;
        }


        /// <summary>
        /// A private method, which changes the StockTransferDocument's collection (List) values in order to handle License Plate Items.
        /// </summary>
        private static StockTransfer ExtractLicensePlateItemCodes(string Token, StockTransfer document)
        {
            SAPbobsCOM.Items itemMasterData = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as SAPbobsCOM.Items;
            for (int addedItemIndex = 0; addedItemIndex < document.Lines.Count; addedItemIndex++)
            {
                // Checking License Plate property
                document.Lines.SetCurrentLine(addedItemIndex);
                itemMasterData.GetByKey(document.Lines.ItemCode);
                if (((string)itemMasterData.UserFields.Fields.Item("U_LicPlate").Value).Equals("True", StringComparison.OrdinalIgnoreCase))
                {
                    // Getting License Plate Code value from current, added item code
                    string itemCode = document.Lines.ItemCode;
                    string warehouseCode = document.Lines.WarehouseCode;
                    // The last eight characters of the item code are taken as the plate code and
                    // used as the key for the plate lookup below.
                    itemCode = ExtractLicensePlateCodeFromOITMCode(itemCode);
                    ILicencePlate licensePlateData = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.LicensePlate) as ILicencePlate;
                    if (licensePlateData == null)
                    {
                        throw new Exception("An error occurred during getting a handler to ILicensePlate object.");
                    }
                    licensePlateData.GetByKey(itemCode);

                    // Name of the License plate found. Adding every single Item Master Data which is connected to available License Plate.
                    document.Lines.Delete();
                    foreach (ILicencePlateItems licensePlateItem in licensePlateData.Items)
                    {
                        // Lines.Add appends a new line and makes it current, so the three setters
                        // below fill that new line and not an earlier one.
                        document.Lines.Add();
                        document.Lines.WarehouseCode = warehouseCode;
                        document.Lines.ItemCode = licensePlateItem.U_ItemCode;
                        document.Lines.Quantity = licensePlateItem.U_Qty;

                        if (licensePlateItem.U_MngType == "BatchNumbers")
                        {
                            // Batch rows belong to a content item when their U_LplItmsCode matches
                            // the item's U_LplItmsCode. Rows of the plate that belong to other
                            // items are skipped.
                            int indexCode = licensePlateItem.U_LplItmsCode;
                            int iterator = 0;

                            for (int batch = 0; batch < licensePlateData.BatchNumbers.Count; batch++)
                            {
                                licensePlateData.BatchNumbers.SetCurrentLine(batch);
                                if (licensePlateData.BatchNumbers.U_LplItmsCode == indexCode)
                                {
                                    // The first matching batch fills the row a new line already
                                    // carries. BatchNumbers.Add is called only from the second
                                    // match on. For example, three matches give two Add calls and
                                    // three filled rows.
                                    if (iterator > 0)
                                    {
                                        document.Lines.BatchNumbers.Add();
                                    }
                                    document.Lines.BatchNumbers.BatchNumber = licensePlateData.BatchNumbers.U_BnDistNumber;
                                    document.Lines.BatchNumbers.Quantity = licensePlateData.BatchNumbers.U_Qty;
                                    iterator++;
                                }
                            }
                        }
                        else if (licensePlateItem.U_MngType == "SerialNumbers")
                        {
                            int indexCode = licensePlateItem.U_LplItmsCode;
                            int iterator = 0;

                            for (int serial = 0; serial < licensePlateData.SerialNumbers.Count; serial++)
                            {
                                licensePlateData.SerialNumbers.SetCurrentLine(serial);
                                if (licensePlateData.SerialNumbers.U_LplItmsCode == indexCode)
                                {
                                    // Same rule as for batches: the first matching serial fills
                                    // the existing row and each further match adds one.
                                    if (iterator > 0)
                                    {
                                        document.Lines.SerialNumbers.Add();
                                    }
                                    document.Lines.SerialNumbers.SystemSerialNumber = licensePlateData.SerialNumbers.U_SnSysNumber;
                                    document.Lines.SerialNumbers.InternalSerialNumber = licensePlateData.SerialNumbers.U_SnDistNumber;
                                    document.Lines.SerialNumbers.ManufacturerSerialNumber = licensePlateData.SerialNumbers.U_SnMnfSerial;
                                    document.Lines.SerialNumbers.BatchID = licensePlateData.SerialNumbers.U_SnLotNumber;
                                    iterator++;
                                }
                            }
                        }

                        // The recursive call scans the whole document again from the first line,
                        // so a plate found among the contents just appended is expanded as well.
                        // Because the outer loop does not step back after Delete, the line that
                        // moves into the deleted slot is reached through this rescan rather than
                        // by this loop.
                        ExtractLicensePlateItemCodes(Token, document);
                    }
                }
            }

            return document;
        }

        #endregion
    }
}
