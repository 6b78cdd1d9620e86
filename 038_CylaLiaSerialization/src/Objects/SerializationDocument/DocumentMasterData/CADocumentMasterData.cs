/*
 * Holds an editable copy of a serialization document that points at its base document through
 * U_CABaseDocEntry. It loads its own serial numbers, batches and storage units from
 * SerializationTools lookups keyed by that entry. Save merges the copy's rows back into the base
 * document inside one company transaction. Base rows with a matching code are updated, new ones
 * are added and missing ones are deleted. It then sets the base status and deletes the copy with
 * all of its rows. AcceptDraftDocument requires the base status to be RA before calling Save,
 * while SaveDraftDocument calls it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using CylaLia.Serialization.Tools;
using System.Text;
using CylaLia.Core2;
using CylaLia.Core2.Beans;

namespace CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData
{
    public class CADocumentMasterData : DocumentMasterData, ICADocumentMasterData
    {
        /// <summary>
        /// Starts with empty Childs and ChildDictionary and binds the object to the
        /// CT_SR_CA_Document UDO stored in CT_SR_OCAD.
        /// </summary>
        public CADocumentMasterData() : base()
        {
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_SR_CA_Document";
            TableName = "CT_SR_OCAD";
            ChildDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// DocEntry of the base document. Every child lookup and GetBaseDocument depend on it, so
        /// it must be set before they run. The getter unboxes the stored value to int, so a null or
        /// non-int value throws.
        /// </summary>
        public int U_CABaseDocEntry
        {
            get
            {
                return (int)FieldDictionary["U_CABaseDocEntry"].Value;
            }
            set
            {
                FieldDictionary["U_CABaseDocEntry"].Value = value;
            }
        }

        /// <summary>
        /// Reads and writes the U_CABaseCode field as a string, with no conversion.
        /// </summary>
        public string U_CABaseCode
        {
            get
            {
                return (string)FieldDictionary["U_CABaseCode"].Value;
            }
            set
            {
                FieldDictionary["U_CABaseCode"].Value = value;
            }
        }
        /// <summary>
        /// No pre-add check: adding always proceeds.
        /// </summary>
        protected override bool BeforeAdd()
        {
            return true;
        }

        /// <summary>
        /// Nothing happens after an add, whatever the outcome.
        /// </summary>
        public override void AfterAdd(bool sucess)
        {

        }
        /// <summary>
        /// No pre-update check: updating always proceeds.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            return true;
        }

        /// <summary>
        /// Nothing happens after an update.
        /// </summary>
        public override void AfterUpdate(bool sucess)
        {
        }

        /// <summary>
        /// Deletion is always allowed, which Save relies on when it deletes this object at the end.
        /// </summary>
        public override bool CanDelete()
        {
            return true;
        }

        /// <summary>
        /// Nothing happens after a delete.
        /// </summary>
        public override void AfterDelete(bool success)
        {

        }

        /// <summary>
        /// Merges into the base document without checking its status, unlike AcceptDraftDocument.
        /// </summary>
        public void SaveDraftDocument(IProcessForceCompany PFCompany)
        {
            Save(PFCompany, GetBaseDocument());
        }

        public void AcceptDraftDocument(IProcessForceCompany PFCompany)
        {
            IDocumentMasterData baseDocument = GetBaseDocument();
            // Only a base document in RA status can be accepted; any other status stops here
            // before any data is read or written.
            if (baseDocument.U_Status != Status.RA.ToString())
            {
                throw new UDOException($"It is not possible to accept Clustrization Document that has status {baseDocument.U_Status}.", "CT_SR_Document");
            }
            Save(PFCompany, baseDocument);
        }
        /// <summary>
        /// Merge order is: read everything, open the transaction, validate, then serials, storage
        /// units, batches and base status, and finally delete the copy. Any exception after
        /// StartTransaction rolls all of it back.
        /// </summary>
        protected void Save(IProcessForceCompany PFCompany, IDocumentMasterData baseDocument)
        {
            // The serial list matches the other two lists plus U_SSCC, U_ToSSCC and U_Accepted,
            // which the serial loop sets by hand. Each list is passed as FillValues' third
            // argument.
            List<string> tnSerialNumberExcludeColumns = new List<string> {
                    "Object",
                    "LogInst",
                    "DocEntry",
                    "Canceled",
                    "UserSign",
                    "DataSource",
                    "CreateTime",
                    "CreateDate",
                    "UpdateTime",
                    "UpdateDate",
                    "U_CABaseDocEntry",
                    "U_SSCC",
                    "U_ToSSCC",
                    "U_Accepted"};

            List<string> ts_ColumnsToCopy = new List<string> {
                    "Object",
                    "LogInst",
                    "DocEntry",
                    "Canceled",
                    "UserSign",
                    "DataSource",
                    "CreateTime",
                    "CreateDate",
                    "UpdateTime",
                    "UpdateDate",
                    "U_CABaseDocEntry"};

            List<string> ag_ColumnsToCopy = new List<string> {
                    "Object",
                    "LogInst",
                    "DocEntry",
                    "Canceled",
                    "UserSign",
                    "DataSource",
                    "CreateTime",
                    "CreateDate",
                    "UpdateTime",
                    "UpdateDate",
                    "U_CABaseDocEntry"};

            #region Fetching data
            // All rows are read before the transaction starts, so the later updates and deletes
            // act on these loaded instances.
            List<ITransactionBatchNumber> CATransactionBatchNumbers = GetTransactionBatchNumbers();
            List<ITransactionBatchNumber> baseBatches = baseDocument.GetTransactionBatchNumbers();

            List<ITransactionStorageUnitHierarchy> CATransactionStorageUnits = GetTransactionStorageUnits(Directions.Out);
            List<ITransactionStorageUnitHierarchy> baseTransactionStorageUnits = baseDocument.GetTransactionStorageUnits(Directions.Out);

            List<ITransactionSerialNumber> CATransactionSerialNumbers = GetTransactionSerialNumbers(Directions.Out);
            List<ITransactionSerialNumber> baseTransactionSerialNumbers = baseDocument.GetTransactionSerialNumbers(Directions.Out);

            // Indexes base rows by Code. Dictionary.Add throws on a duplicate code, and because
            // this runs before the try block, that error is not wrapped or rolled back.
            Dictionary<string, ITransactionSerialNumber> baseTransactionSerialNumbersByCode = new Dictionary<string, ITransactionSerialNumber>();
            foreach (ITransactionSerialNumber dsn in baseTransactionSerialNumbers)
            {
                baseTransactionSerialNumbersByCode.Add(dsn.Code, dsn);
            }
            Dictionary<string, ITransactionStorageUnitHierarchy> baseTransactionStorageUnitsByCode = new Dictionary<string, ITransactionStorageUnitHierarchy>();
            foreach (ITransactionStorageUnitHierarchy su in baseTransactionStorageUnits)
            {
                baseTransactionStorageUnitsByCode.Add(su.Code, su);
            }
            Dictionary<string, ITransactionBatchNumber> baseBatchesByCode = new Dictionary<string, ITransactionBatchNumber>();
            foreach (ITransactionBatchNumber batch in baseBatches)
            {
                baseBatchesByCode.Add(batch.Code, batch);
            }
            #endregion
            try
            {
                PFCompany.StartTransaction();
                #region Validations
                // The query is lazy, so Count() and the loop below each run it again over the
                // loaded list.
                var CABatchesWithoutSN = CATransactionBatchNumbers.Where(b => b.DSNumOfRelatedSN == 0).Select(b => b.U_DistNumber);
                if (CABatchesWithoutSN.Count() > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string batch in CABatchesWithoutSN)
                    {
                        sb.Append(batch + ",");
                    }
                    // Drops the trailing comma: batches B1 and B2 give "B1,B2," and then "B1,B2".
                    sb.Remove(sb.Length - 1, 1);
                    throw new UDOException($"There are batches that are not assigned to Serial Numbers. Assign or remove them to Accept this document. Batches: {sb.ToString()}.", "CT_SR_CA_Document");
                }
                // The copy may only keep or drop base serials, never exceed them. For example, 5
                // base and 6 copied serials stop the merge.
                if (CATransactionSerialNumbers.Count() > baseTransactionSerialNumbers.Count())
                {
                    throw new UDOException($"Thera are {baseTransactionSerialNumbers.Count()} serial numbers in original document and {CATransactionSerialNumbers.Count()} serial numbers after edit. Something went terribly wrong.", "CT_SR_CA_Document");
                }
                #endregion
                // Out-direction base serials whose code is absent from the copy are to be deleted.
                // Base {A,B,C} and copy {A,C} give [B].
                List<string> snCodesToDel = baseTransactionSerialNumbersByCode.Keys.Except(CATransactionSerialNumbers.Select(dsn => dsn.Code)).ToList();
                List<ITransactionSerialNumber> snDSNotInCADocumentDetailToDelte = baseTransactionSerialNumbersByCode.Values.Where(v => snCodesToDel.Contains(v.Code)).ToList();
                #region find sn ds to delete
                List<string> snCodesInToDel = new List<string>();
                Dictionary<string, ITransactionSerialNumber> transactionSerialNumbersByCode = new Dictionary<string, ITransactionSerialNumber>();
                if (snCodesToDel.Count > 0)
                {
                    // Each removed Out serial has a matching In serial with the same item code,
                    // revision and SN, and that In serial is deleted too. First throws when none
                    // matches, and the catch turns that into a rollback.
                    List<ITransactionSerialNumber> baseSerialNumbersInDirection = baseDocument.GetTransactionSerialNumbers(Directions.In);
                    foreach (ITransactionSerialNumber sn in baseSerialNumbersInDirection)
                    {
                        transactionSerialNumbersByCode.Add(sn.Code, sn);
                    }
                    snDSNotInCADocumentDetailToDelte.ForEach(snOut =>
                    {
                        var correspondingIn = baseSerialNumbersInDirection.First(snIn => snIn.U_ItemCode == snOut.U_ItemCode && snIn.U_Revision == snOut.U_Revision && snIn.U_SN == snOut.U_SN);
                        if (correspondingIn != null)
                        {
                            snCodesInToDel.Add(correspondingIn.Code);
                        }
                    });
                }
                #endregion
                #region SNOut
                // Each copied serial must have a base row with the same code; otherwise the
                // indexer throws and everything rolls back. The foreach also casts every element
                // to CATransactionSerialNumber.
                foreach (CATransactionSerialNumber CATransactionSerialNumber in CATransactionSerialNumbers)
                {
                    ITransactionSerialNumber transactionSerialNumber = baseTransactionSerialNumbersByCode[CATransactionSerialNumber.Code];
                    // A changed SSCC is staged rather than applied: the copy's SSCC goes to
                    // U_ToSSCC and the row is flagged U_Accepted = "N".
                    if (transactionSerialNumber.U_SSCC != CATransactionSerialNumber.U_SSCC)
                    {
                        transactionSerialNumber.U_ToSSCC = CATransactionSerialNumber.U_SSCC;
                        transactionSerialNumber.U_Accepted = "N";
                    }
                    FillValues(CATransactionSerialNumber.FieldDictionary, ((TransactionSerialNumber.TransactionSerialNumber)transactionSerialNumber).FieldDictionary, tnSerialNumberExcludeColumns);
                    transactionSerialNumber.Update();
                }
                // Out serials are deleted before their In counterparts.
                foreach (string code in snCodesToDel)
                {
                    baseTransactionSerialNumbersByCode[code].Delete();
                }
                foreach (string code in snCodesInToDel)
                {
                    transactionSerialNumbersByCode[code].Delete();
                }
                #endregion
                #region SU
                {
                    // Copy units with a base code update that base row. Others become new
                    // CT_SR_Doc_SU rows. Base units not matched are deleted. Base {S1,S2} and copy
                    // {S1,S3} give: S1 updated, S3 added, S2 deleted.
                    List<string> CASUAlreadyCreatedCodes = new List<string>();
                    foreach (ITransactionStorageUnitHierarchy CATransactionStorageUnit in CATransactionStorageUnits)
                    {
                        if (baseTransactionStorageUnitsByCode.ContainsKey(CATransactionStorageUnit.Code))
                        {
                            ITransactionStorageUnitHierarchy targetTransactionStorageUnit = baseTransactionStorageUnitsByCode[CATransactionStorageUnit.Code];
                            FillValues(((CATransactionStorageUnitHierarchy)CATransactionStorageUnit).FieldDictionary, ((TransactionStorageUnitHierarchy.TransactionStorageUnitHierarchy)targetTransactionStorageUnit).FieldDictionary, ts_ColumnsToCopy);
                            targetTransactionStorageUnit.Update();
                            CASUAlreadyCreatedCodes.Add(targetTransactionStorageUnit.Code);
                        }
                        else
                        {
                            // A fresh UDO instance is created for each new unit, filled from the
                            // copy and added.
                            var targetTransactionStorageUnit = (TransactionStorageUnitHierarchy.TransactionStorageUnitHierarchy)CoreManager.GetUDO(Token, "CT_SR_Doc_SU");
                            FillValues(((CATransactionStorageUnitHierarchy)CATransactionStorageUnit).FieldDictionary, targetTransactionStorageUnit.FieldDictionary, ts_ColumnsToCopy);
                            targetTransactionStorageUnit.Add();
                        }

                    }
                    // Only base units are scanned here, so newly added units, which are never in
                    // CASUAlreadyCreatedCodes, are not touched.
                    foreach (ITransactionStorageUnitHierarchy su in baseTransactionStorageUnits)
                    {
                        if (!CASUAlreadyCreatedCodes.Contains(su.Code))
                        {
                            su.Delete();
                        }
                    }
                }

                #endregion
                #region Batches
                {
                    // Same update, add and delete pattern as storage units, applied to batches
                    // with the CT_SR_Doc_BN UDO.
                    List<string> CABatchesAlreadyCreatedCodes = new List<string>();
                    foreach (ITransactionBatchNumber CATransactionBatchNumber in CATransactionBatchNumbers)
                    {
                        if (baseBatchesByCode.ContainsKey(CATransactionBatchNumber.Code))
                        {
                            TransactionBatchNumber.TransactionBatchNumber targetTransactionBatchNumber = (TransactionBatchNumber.TransactionBatchNumber)baseBatchesByCode[CATransactionBatchNumber.Code];
                            FillValues(((CATransactionBatchNumber)CATransactionBatchNumber).FieldDictionary, targetTransactionBatchNumber.FieldDictionary, ag_ColumnsToCopy);
                            targetTransactionBatchNumber.Update();
                            CABatchesAlreadyCreatedCodes.Add(CATransactionBatchNumber.Code);
                        }
                        else
                        {
                            var targetTransactionBatchNumber = (TransactionBatchNumber.TransactionBatchNumber)CoreManager.GetUDO(Token, "CT_SR_Doc_BN");
                            FillValues(((CATransactionBatchNumber)CATransactionBatchNumber).FieldDictionary, targetTransactionBatchNumber.FieldDictionary, ag_ColumnsToCopy);
                            targetTransactionBatchNumber.Add();
                        }
                    }
                    foreach (ITransactionBatchNumber batch in baseBatches)
                    {
                        if (!CABatchesAlreadyCreatedCodes.Contains(batch.Code))
                        {
                            batch.Delete();
                        }
                    }

                }
                #endregion

                #region Updating Documents and status
                {
                    // RA becomes VR and other statuses are kept. The empty check runs afterwards,
                    // so a copy with no serials always closes the base as CL, even when it started
                    // as RA.
                    var newStatus = baseDocument.U_Status;

                    if (baseDocument.U_Status == Status.RA.ToString())
                    {
                        newStatus = Status.VR.ToString();
                    }

                    if (CATransactionSerialNumbers.Count() == 0)
                    {
                        newStatus = Status.CL.ToString();
                    }

                    baseDocument.U_Status = newStatus;
                    baseDocument.Update();
                }

                // After the merge the copy's own rows are removed, then the copy itself, all in
                // the same transaction as the merge.
                foreach(ITransactionSerialNumber sn in CATransactionSerialNumbers)
                {
                    sn.Delete();
                }

                foreach(ITransactionBatchNumber batch in CATransactionBatchNumbers)
                {
                    batch.Delete();
                }

                foreach(ITransactionStorageUnitHierarchy su in CATransactionStorageUnits)
                {
                    su.Delete();
                }

                this.Delete();

                // The commit happens only after every step has succeeded.
                PFCompany.EndTransaction(StopTransactionType.Commit);
                #endregion
            }
            catch (Exception Ex)
            {
                // A rollback is attempted only if a transaction is still open. Validation
                // UDOExceptions are also re-wrapped here, so their message gains this prefix.
                if (PFCompany.InTransaction)
                {
                    PFCompany.EndTransaction(StopTransactionType.Rollback);
                }
                throw new UDOException($"Exception while accepting Clusterization Document. {Ex.Message}", "CT_SR_CA_Document");
            }
        }

        /// <summary>
        /// Without a direction, units of both directions are returned by combining the flags.
        /// </summary>
        public override List<ITransactionStorageUnitHierarchy> GetTransactionStorageUnits()
        {
            return GetTransactionStorageUnits(Directions.In | Directions.Out);
        }

        /// <summary>
        /// Gets unit codes for the base entry and direction, then loads each one into a new
        /// CT_SR_CA_Doc_SU instance. This means one load per code, and an empty code list gives an
        /// empty list.
        /// </summary>
        public override List<ITransactionStorageUnitHierarchy> GetTransactionStorageUnits(Directions direction)
        {
            var storageUnits = new List<ITransactionStorageUnitHierarchy>();
            var codes = CylaLia.Serialization.Tools.Tools.SerializationTools.GetCADocumentMasterDataSUCodes(Token, U_CABaseDocEntry, direction);
            foreach (string code in codes)
            {
                var su = (ITransactionStorageUnitHierarchy)CoreManager.GetUDO(Token, "CT_SR_CA_Doc_SU");
                su.GetByKey(code);
                storageUnits.Add(su);
            }
            return storageUnits;
        }
        /// <summary>
        /// Without a direction, serials of both directions are returned.
        /// </summary>
        public override List<ITransactionSerialNumber> GetTransactionSerialNumbers()
        {
            return GetTransactionSerialNumbers(Directions.In | Directions.Out);
        }
        /// <summary>
        /// Works like the storage-unit lookup, loading each code into a new CT_SR_CA_Doc_SN
        /// instance.
        /// </summary>
        public override List<ITransactionSerialNumber> GetTransactionSerialNumbers(Directions direction)
        {
            var sn = new List<ITransactionSerialNumber>();
            var codes = CylaLia.Serialization.Tools.Tools.SerializationTools.GetCADocumentMasterDataSerialsCodes(Token, U_CABaseDocEntry, direction);
            foreach (string code in codes)
            {
                var su = (ITransactionSerialNumber)CoreManager.GetUDO(Token, "CT_SR_CA_Doc_SN");
                su.GetByKey(code);
                sn.Add(su);
            }
            return sn;
        }
        /// <summary>
        /// Batches take no direction; every copy batch for the base entry is loaded into its own
        /// CT_SR_CA_Doc_BN instance.
        /// </summary>
        public override List<ITransactionBatchNumber> GetTransactionBatchNumbers()
        {
            var batchNumbers = new List<ITransactionBatchNumber>();
            var codes = CylaLia.Serialization.Tools.Tools.SerializationTools.GetCADocumentMasterDataBatchesCodes(Token, U_CABaseDocEntry);
            foreach (string code in codes)
            {
                var batchNumber = (ITransactionBatchNumber)CoreManager.GetUDO(Token, "CT_SR_CA_Doc_BN");
                batchNumber.GetByKey(code);
                batchNumbers.Add(batchNumber);
            }
            return batchNumbers;
        }

        /// <summary>
        /// Resolves the base document's code from U_CABaseDocEntry and loads it into a new
        /// CT_SR_Document instance. Each call returns a separate object, so AcceptDraftDocument
        /// fetches it once and passes the same instance to Save.
        /// </summary>
        public IDocumentMasterData GetBaseDocument()
        {
            var sDoc = (IDocumentMasterData)CoreManager.GetUDO(Token, "CT_SR_Document");
            var docCode = CylaLia.Serialization.Tools.Tools.SerializationTools.GetDocumentMasterDataCodeByDocEntry(Token, this.U_CABaseDocEntry);
            sDoc.GetByKey(docCode);
            return sDoc;
        }
    }
}
