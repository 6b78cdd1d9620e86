/*
 * Wraps one UDO record of CT_SR_Document, table CT_SR_OSDO, and exposes its FieldDictionary
 * entries as typed properties. Before an add, the record gets a generated Code, which is also used
 * as its Name. AcceptDocument and CreateOpenClusterizationDocument move the record between Status
 * values. CreateOpenClusterizationDocument runs inside a company transaction: it copies this
 * header into a new CT_SR_CA_Document, then copies each linked batch, outgoing serial and outgoing
 * storage-unit line into its CA counterpart through CopyDocuments and FillValues. The Get methods
 * load the linked lines from code lists returned by SerializationTools.
 */
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.DI.Attributes;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using static CylaLia.Serialization.Tools.Tools;
using System;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData
{
    public class DocumentMasterData : UDOBean, IDocumentMasterData
    {
        /// <summary>
        /// U_Status is compared with these members' ToString results, so each member name is the
        /// exact text stored in the field, and renaming a member changes what matches.
        /// </summary>
        public enum Status
        {
            OP,
            FI,
            CL,
            RA,
            VR,
            AC,
            CR
        }

        /// <summary>
        /// The values are bit flags, so In | Out is 3 and selects both directions when passed to
        /// the SerializationTools code queries.
        /// </summary>
        [Flags]
        public enum Directions
        {
            In = 1,
            Out = 2
        }

        /// <summary>
        /// Binds the bean to its UDO code and table and starts with empty child collections.
        /// </summary>
        public DocumentMasterData()
        {
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_SR_Document";
            TableName = "CT_SR_OSDO";
            ChildDictionary = new Dictionary<string, string>();
        }

        protected override bool BeforeAdd()
        {
            // The same generated value goes into both Code and Name before the base BeforeAdd
            // runs, and the base result is returned.
            string generatedCode = new UDOCodeGeneratorEx(this, true, "Code").NextCode();
            Code = generatedCode;
            Name = generatedCode;

            return base.BeforeAdd();
        }

        /// <summary>
        /// Each property reads or writes the FieldDictionary entry with the same key and gives back
        /// the stored Value as the declared type.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }
        /// <summary>
        /// Canceled and Transfered have no setter, so callers of this bean cannot change them.
        /// </summary>
        public string Canceled { get { return FieldDictionary["Canceled"].Value; } }
        public string Transfered { get { return FieldDictionary["Transfered"].Value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int UserSign { get { return FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }
        /// <summary>
        /// A missing CreateDate or CreateTime reads as DateTime.MinValue, while UpdateDate and
        /// UpdateTime have no such fallback.
        /// </summary>
        public DateTime CreateDate { get { return FieldDictionary["CreateDate"].Value ?? DateTime.MinValue; } set { FieldDictionary["CreateDate"].Value = value; } }
        [TimeType] public DateTime CreateTime { get { return FieldDictionary["CreateTime"].Value ?? DateTime.MinValue; } set { FieldDictionary["CreateTime"].Value = value; } }
        public DateTime UpdateDate { get { return FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }
        [TimeType] public DateTime UpdateTime { get { return FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }
        public string DataSource { get { return FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }

        public string U_Status { get { return FieldDictionary["U_Status"].Value; } set { FieldDictionary["U_Status"].Value = value; } }
        public string U_TransType { get { return FieldDictionary["U_TransType"].Value; } set { FieldDictionary["U_TransType"].Value = value; } }
        public int U_TransEntry { get { return FieldDictionary["U_TransEntry"].Value; } set { FieldDictionary["U_TransEntry"].Value = value; } }
        /// <summary>
        /// The check runs a lookup on every read and keeps no cached result, so it reflects CA
        /// documents added since this bean was loaded.
        /// </summary>
        public bool DS_IsCADocumentCreated
        {
            get
            {
                return Tools.Tools.DataValidation.CheckIfCADocumentMasterDataExists(Token, DocEntry);
            }
        }

        /// <summary>
        /// Acceptance is allowed only from RA; any other status throws with the current value, and
        /// a successful change to VR is saved at once with Update.
        /// </summary>
        public void AcceptDocument()
        {
            if (U_Status != Status.RA.ToString())
            {
                throw new UDOException("It is not possible to accept Clustrization Document that has status " + U_Status + ".", "CT_SR_Document");
            }
            U_Status = Status.VR.ToString();
            Update();
        }

        /// <summary>
        /// Allowed only from RA or OP, and only when no CA document already exists for this
        /// DocEntry, so each document has at most one.
        /// </summary>
        public void CreateOpenClusterizationDocument(CylaLia.ProcessForce.API.IProcessForceCompany PFCompany)
        {
            if (U_Status != Status.RA.ToString() && U_Status != Status.OP.ToString())
            {
                throw new UDOException("Document need to be in status for acceptance to create clustering document. ", "CT_SR_Document");
            }
            if (Tools.Tools.DataValidation.CheckIfCADocumentMasterDataExists(Token, DocEntry))
            {
                throw new UDOException(string.Format("There is already open clusterization document for {0}. There can be only one.", DocEntry), "CT_SR_Document");
            }
            // System fields and U_CABaseDocEntry are not copied, so the new record gets its own
            // keys and stamps, and the base link is set explicitly afterwards.
            List<string> excludedFields = new List<string>() { "Object", "LogInst", "DocEntry", "Canceled", "UserSign", "DataSource", "CreateTime", "CreateDate", "UpdateTime", "UpdateDate", "U_CABaseDocEntry" };

            try
            {
                // The transaction opens before the first Add, so a failure in any later line copy
                // lets the catch roll back the CA header as well.
                PFCompany.StartTransaction();

                CADocumentMasterData CADocument = (CADocumentMasterData)CoreManager.GetUDO(Token, "CT_SR_CA_Document");

                FillValues(FieldDictionary, CADocument.FieldDictionary, excludedFields);
                CADocument.U_CABaseDocEntry = DocEntry;

                // A nonzero Add result counts as failure; the thrown exception lands in the catch
                // below and triggers the rollback.
                if (CADocument.Add() != 0)
                {
                    throw new UDOException(string.Format("Exception when adding clusterization document for:  {0}.", DocEntry), "CT_SR_CA_Document");
                }

                // All batches are copied, but serials and storage units are limited to
                // Directions.Out.
                string[] batchesCodes = SerializationTools.GetDocumentMasterDataBatchesCodes(Token, DocEntry);
                string[] serialsCodes = SerializationTools.GetDocumentMasterDataSerialsCodes(this.Token, DocEntry, Directions.Out);
                string[] suCodes = SerializationTools.GetDocumentMasterDataSUCodes(this.Token, DocEntry, Directions.Out);

                foreach (string batchCode in batchesCodes)
                {
                    CopyDocuments("CT_SR_Doc_BN", "CT_SR_CA_Doc_BN", batchCode, DocEntry);
                }
                // The loop variable keeps the name batchCode but holds serial codes here and
                // storage-unit codes in the next loop.
                foreach (string batchCode in serialsCodes)
                {
                    CopyDocuments("CT_SR_Doc_SN", "CT_SR_CA_Doc_SN", batchCode, DocEntry);
                }
                foreach (string batchCode in suCodes)
                {
                    CopyDocuments("CT_SR_Doc_SU", "CT_SR_CA_Doc_SU", batchCode, DocEntry);
                }

                // Sets this bean's status to CR in its field values while still inside the
                // transaction.
                this.U_Status = Status.CR.ToString();

                PFCompany.EndTransaction(CylaLia.ProcessForce.API.StopTransactionType.Commit);

                // These steps run after the commit, so the CA DocEntry is looked up by the Code
                // that the new record received on Add and its ancestors are updated as a Draft; if
                // they fail, InTransaction is false and the committed records stay.
                int nDocEntry = SerializationTools.GetCADocumentMasterDataDocEntryByCode(this.Token, CADocument.Code);
                SerializationTools.UpdateAncestorsSignatures(Token, nDocEntry, Tools.SerializationTools.SerializationDocumentType.Draft);
            }
            catch (Exception ex)
            {
                // Rolls back only if a transaction is still open, then rethrows every error as a
                // UDOException that carries the DocEntry and the original message.
                if (PFCompany.InTransaction)
                    PFCompany.EndTransaction(CylaLia.ProcessForce.API.StopTransactionType.Rollback);

                throw new UDOException(string.Format("Exception when adding clusterization document for:  {0}, {1}", DocEntry, ex.Message), "CT_SR_CA_Document");
            }
        }

        /// <summary>
        /// Loads one source line by code, copies its fields into a new destination bean and links
        /// it to BaseEntry; a failed load or add throws, which the caller's transaction handling
        /// turns into a rollback.
        /// </summary>
        private void CopyDocuments(string sourceType, string destinationType, string code, int BaseEntry)
        {
            List<string> excludedFields = new List<string>() { "Object", "LogInst", "DocEntry", "Canceled", "UserSign", "DataSource", "CreateTime", "CreateDate", "UpdateTime", "UpdateDate", "U_CABaseDocEntry" };
            UDOBean sourceBean = (UDOBean)CoreManager.GetUDO(Token, sourceType);

            if (sourceBean.GetByKey(code) != 0)
            {
                throw new UDOException("Couldn't load document with: " + code + ".", sourceType);
            }
            UDOBean destinationBean = (UDOBean)CoreManager.GetUDO(Token, destinationType);

            FillValues(sourceBean.FieldDictionary, destinationBean.FieldDictionary, excludedFields);
            // Set after FillValues because the excluded list keeps this field from being copied
            // from the source.
            destinationBean.FieldDictionary["U_CABaseDocEntry"].Value = BaseEntry;

            if (destinationBean.Add() != 0) throw new UDOException("Exception when creating clustering document: " + code + ".", destinationType);
        }

        /// <summary>
        /// Copies only keys present in the destination and not listed in excludedFields; source
        /// keys the destination lacks are skipped without error, and values are assigned as they
        /// are.
        /// </summary>
        protected void FillValues(FieldDictionary source, FieldDictionary destination, List<string> excludedFields)
        {
            foreach (KeyValuePair<string, FieldRepresentation> item in source)
            {
                if (destination.ContainsKey(item.Key) && !excludedFields.Contains(item.Key))
                {
                    destination[item.Key].Value = item.Value.Value;
                }
            }
        }
        /// <summary>
        /// Passes In | Out, so the storage units for both directions are returned.
        /// </summary>
        public virtual List<ITransactionStorageUnitHierarchy> GetTransactionStorageUnits()
        {
            return GetTransactionStorageUnits(Directions.In | Directions.Out);
        }

        public virtual List<ITransactionStorageUnitHierarchy> GetTransactionStorageUnits(Directions direction)
        {
            List<ITransactionStorageUnitHierarchy> resultSUs = new List<ITransactionStorageUnitHierarchy>();
            string[] suCodes = SerializationTools.GetDocumentMasterDataSUCodes(this.Token, DocEntry, direction);

            foreach (string suCode in suCodes)
            {
                // Each code gets its own fresh bean from CoreManager, loaded by key and added in
                // the order the codes were returned.
                ITransactionStorageUnitHierarchy su = (ITransactionStorageUnitHierarchy)CoreManager.GetUDO(this.Token, "CT_SR_Doc_SU");
                su.GetByKey(suCode);
                resultSUs.Add(su);
            }
            return resultSUs;
        }

        public virtual List<ITransactionSerialNumber> GetTransactionSerialNumbers()
        {
            return GetTransactionSerialNumbers(Directions.In | Directions.Out);
        }

        public virtual List<ITransactionSerialNumber> GetTransactionSerialNumbers(Directions direction)
        {
            List<ITransactionSerialNumber> resultSNs = new List<ITransactionSerialNumber>();
            string[] snCodes = SerializationTools.GetDocumentMasterDataSerialsCodes(this.Token, DocEntry, direction);

            foreach (string snCode in snCodes)
            {
                ITransactionSerialNumber sn = (ITransactionSerialNumber)CoreManager.GetUDO(this.Token, "CT_SR_Doc_SN");
                sn.GetByKey(snCode);
                resultSNs.Add(sn);
            }
            return resultSNs;
        }

        /// <summary>
        /// Batches have no direction overload; every batch code for this DocEntry is loaded into a
        /// fresh CT_SR_Doc_BN bean.
        /// </summary>
        public virtual List<ITransactionBatchNumber> GetTransactionBatchNumbers()
        {
            List<ITransactionBatchNumber> resultSNs = new List<ITransactionBatchNumber>();
            string[] bnCodes = SerializationTools.GetDocumentMasterDataBatchesCodes(this.Token, DocEntry);

            foreach (string bnCode in bnCodes)
            {
                ITransactionBatchNumber bn = (ITransactionBatchNumber)CoreManager.GetUDO(this.Token, "CT_SR_Doc_BN");
                bn.GetByKey(bnCode);
                resultSNs.Add(bn);
            }
            return resultSNs;
        }
    }
}
