/*
 * Loads serialization documents by code through a session token, turns their storage units and
 * serial numbers into nested trees, and writes an edited tree back. There are two parallel paths.
 * The base path reads CT_SR_Document objects with the Base serializers, and the CA path reads
 * CT_SR_CA_Document objects with the CA serializers. Both tree builders link each storage unit to
 * its parent by SSCC, starting from units with no parent SSCC, and then hang each serial number on
 * the unit whose SSCC it carries. The serializer handler and company given to the constructor are
 * shared by the serializer properties and by the methods that open documents or run the save
 * transaction.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers;
using CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services.PackagingProcess;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.ProcessForce.API;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using static CylaLia.Serialization.Tools.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using CATransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.CATransactionSerialNumber;
using CATransactionStorageUnitHierarchy = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy.CATransactionStorageUnitHierarchy;
using TransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Tools
{
    public class ClusteringTools
    {
        /// <summary>
        /// Used to resolve the generic bean serializers on each property access; it is set only by
        /// the constructor.
        /// </summary>
        private ISerializerHandler serlializerHandler;
        #region Serializers Properties
        /// <summary>
        /// Tree and storage-unit serializers for the CA path; each ClusteringTools instance creates
        /// its own.
        /// </summary>
        protected ClusterizationTreeSerializer ClusterizationSerializer = new ClusterizationTreeSerializer();
        protected ClusterizationTreeStorageUnitSerializer SuSerializer = new ClusterizationTreeStorageUnitSerializer();

        /// <summary>
        /// Looked up from the handler by interface type on every read; the as cast yields null if
        /// the handler returns a serializer of another type.
        /// </summary>
        protected UdoBeanSerializer<CATransactionSerialNumber, ICATransactionSerialNumber> GenericSnSerializer
        {
            get
            {
                return serlializerHandler.Get(typeof(ICATransactionSerialNumber)) as UdoBeanSerializer<CATransactionSerialNumber, ICATransactionSerialNumber>;
            }
        }

        /// <summary>
        /// Same lookup as GenericSnSerializer, keyed on the storage-unit interface;
        /// SaveClusterizationTree passes it into GetUDOUpdateListFromTree.
        /// </summary>
        protected UdoBeanSerializer<CATransactionStorageUnitHierarchy, ICATransactionStorageUnitHierarchy> GenericSUSerializer
        {
            get
            {
                return serlializerHandler.Get(typeof(ICATransactionStorageUnitHierarchy)) as UdoBeanSerializer<CATransactionStorageUnitHierarchy, ICATransactionStorageUnitHierarchy>;
            }
        }

        /// <summary>
        /// Base-path counterparts of the serializers above, used only by
        /// PrepareBaseClusterizationTree.
        /// </summary>
        protected BaseClusterizationTreeSerializer BaseClusterizationSerializer = new BaseClusterizationTreeSerializer();
        protected BaseClusterizationTreeStorageUnitSerializer BaseSuSerializer = new BaseClusterizationTreeStorageUnitSerializer();

        /// <summary>
        /// Serial-number serializer for the base path, resolved from the handler in the same way.
        /// </summary>
        protected UdoBeanSerializer<TransactionSerialNumber, ITransactionSerialNumber> GenericBaseSnSerializer
        {
            get
            {
                return serlializerHandler.Get(typeof(ITransactionSerialNumber)) as UdoBeanSerializer<TransactionSerialNumber, ITransactionSerialNumber>;
            }
        }
        #endregion
        /// <summary>
        /// Both arguments are kept for the object's lifetime; the company is used to open documents
        /// for editing and to run the save transaction.
        /// </summary>
        public ClusteringTools(ISerializerHandler serlializerHandler, IProcessForceCompany pFCompany)
        {
            this.serlializerHandler = serlializerHandler;
            PFCompany = pFCompany;
        }
        private IProcessForceCompany PFCompany { get; set; }
        /// <summary>
        /// Loads the CA document and passes its U_CABaseDocEntry value as the packaging level when
        /// generating a new SSCC; an unknown code throws UDOException before any SSCC is made.
        /// </summary>
        public string GetNewStorageUnitSSCC(string Token, string code)
        {
            var Doc = GetDocumentMasterData(Token, code);
            var packagingLevel = Doc.U_CABaseDocEntry;
            return BasePackagingProcess.GenerateSSCC(Token, packagingLevel);
        }

        /// <summary>
        /// Resolves the document code from its DocEntry, then follows the string overload.
        /// </summary>
        public void OpedDocumentMasterDataToEdit(string Token, int DocEntry)
        {
            string DocCode = CylaLia.Serialization.Tools.Tools.SerializationTools.GetDocumentMasterDataCodeByDocEntry(Token, DocEntry);
            OpedDocumentMasterDataToEdit(Token, DocCode);
        }

        /// <summary>
        /// Loads the base document and opens it for clusterization with the company stored by the
        /// constructor.
        /// </summary>
        public void OpedDocumentMasterDataToEdit(string Token, string code)
        {
            var Doc = GetBaseDocumentMasterData(Token, code);
            Doc.CreateOpenClusterizationDocument(PFCompany);
        }
        /// <summary>
        /// Unlike the methods that use the stored PFCompany, the two draft methods act on the
        /// company passed in by the caller.
        /// </summary>
        public void AcceptDraftDocument(string Token, string code, IProcessForceCompany pFCompany)
        {
            var Doc = GetDocumentMasterData(Token, code);
            Doc.AcceptDraftDocument(pFCompany);
        }

        public void SaveDraftDocument(string Token, string code, IProcessForceCompany pFCompany)
        {
            var Doc = GetDocumentMasterData(Token, code);
            Doc.SaveDraftDocument(pFCompany);
        }

        /// <summary>
        /// Acts on the base document, not the CA one.
        /// </summary>
        public void AcceptDocument(string Token, string code)
        {
            var Doc = GetBaseDocumentMasterData(Token, code);
            Doc.AcceptDocument();
        }

        #region Get Tree
        /// <summary>
        /// Builds the base tree from every storage unit and serial number the document returns for
        /// the given direction.
        /// </summary>
        public BaseClusterizationTree GetBaseClusterizationTreeDocument(string Token, string Code, DocumentMasterData.Directions direction)
        {
            var documentMasterData = GetBaseDocumentMasterData(Token, Code);
            var suList = documentMasterData.GetTransactionStorageUnits(direction);
            var snList = documentMasterData.GetTransactionSerialNumbers(direction);
            return PrepareBaseClusterizationTree(suList, snList, documentMasterData);
        }

        /// <summary>
        /// Works like the overload above, but keeps only serial numbers whose item code and
        /// revision equal the arguments, using ordinal, case-sensitive string equality.
        /// </summary>
        public BaseClusterizationTree GetBaseClusterizationTreeDocument(string Token, string Code, string ItemCode, string Revision, DocumentMasterData.Directions direction)
        {
            var documentMasterData = GetBaseDocumentMasterData(Token, Code);
            var suList = documentMasterData.GetTransactionStorageUnits(direction);
            var snList = documentMasterData.GetTransactionSerialNumbers(direction);
            List<ITransactionSerialNumber> filteredSNList = new List<ITransactionSerialNumber>();
            List<ITransactionStorageUnitHierarchy> filteredSUList = new List<ITransactionStorageUnitHierarchy>();
            // Keyed by SSCC, so two units with the same SSCC make Add throw ArgumentException.
            Dictionary<string, ITransactionStorageUnitHierarchy> suSSCCDictionary = new Dictionary<string, ITransactionStorageUnitHierarchy>();
            foreach (var su in suList)
            {
                suSSCCDictionary.Add(su.U_SSCC, su);
            }
            foreach (var sn in snList)
            {
                if (sn.U_ItemCode.Equals(ItemCode) && sn.U_Revision.Equals(Revision))
                {
                    filteredSNList.Add(sn);
                }
                else
                {
                    // A serial number of another item removes the storage unit it sits in, and
                    // Remove does nothing if no unit has that SSCC. Example: units S1 and S2 with
                    // serials a (matching item, in S1) and b (other item, in S2) leave only S1 and
                    // a.
                    suSSCCDictionary.Remove(sn.U_SSCC);
                }
            }
            foreach (var su in suSSCCDictionary.Values)
            {
                filteredSUList.Add(su);
            }
            return PrepareBaseClusterizationTree(filteredSUList, filteredSNList, documentMasterData);
        }

        /// <summary>
        /// Composes the tree in three stages: root units, then nested units, then serial numbers.
        /// Any unit or serial number that cannot be placed stops the build with UDOException, so a
        /// partial tree is never returned.
        /// </summary>
        private BaseClusterizationTree PrepareBaseClusterizationTree(List<ITransactionStorageUnitHierarchy> suList, List<ITransactionSerialNumber> snList, IDocumentMasterData DocumentMasterData)
        {
            BaseClusterizationTree ClusterizationTree = BaseClusterizationSerializer.ToModel(DocumentMasterData);
            ClusterizationTree.StorageUnits = new List<BaseClusterizationTreeStorageUnit>();
            ClusterizationTree.SerialNumbers = new List<TransactionSerialNumber>();
            Dictionary<string, BaseClusterizationTreeStorageUnit> suDictionary = new Dictionary<string, BaseClusterizationTreeStorageUnit>();
            int processedSU = 0;
            // Roots are units whose parent SSCC is null, empty or whitespace. They stay in suList
            // and processedSU counts them, so the loop below runs until only roots remain.
            foreach (var su in suList.Where(s => string.IsNullOrWhiteSpace(s.U_ParentSSCC)))
            {
                var model = BaseSuSerializer.ToModel(su);
                ClusterizationTree.StorageUnits.Add(model);
                suDictionary.Add(su.U_SSCC, model);
                processedSU++;
            }
            var cnt = suList.Count;
            // Each pass attaches at most one child whose parent is already in the dictionary and
            // removes it from suList. The break ends the enumeration, since removing from a list
            // while enumerating it would throw. Example: root A, B under A and C under B give
            // count 3 and processedSU 1; pass one attaches B, pass two attaches C, and count 1
            // ends the loop. suList is changed in place, so the caller's list loses its child
            // units.
            while (suList.Count > processedSU)
            {
                cnt = suList.Count;
                foreach (var cu in suList.Where(s => !string.IsNullOrWhiteSpace(s.U_ParentSSCC)))
                {
                    if (suDictionary.ContainsKey(cu.U_ParentSSCC))
                    {
                        var model = BaseSuSerializer.ToModel(cu);
                        suDictionary[cu.U_ParentSSCC].StorageUnits.Add(model);
                        suDictionary.Add(model.U_SSCC, model);
                        suList.Remove(cu);
                        break;
                    }
                }
                // If no unit was attached in this pass, the remaining children point to a parent
                // that is absent or part of a cycle; throwing here stops the loop from running
                // forever.
                if (cnt == suList.Count)
                {
                    throw new UDOException(string.Format("Couldn't compose Storage Units tree for: {0} elements.", suList.Count), "CT_SR_CA_Doc_SU");
                }
            }
            // Serial numbers with a blank SSCC sit at the top of the tree; every other one must
            // name an SSCC placed above, whether root or nested.
            foreach (var sn in snList)
            {
                if (string.IsNullOrWhiteSpace(sn.U_SSCC))
                {
                    ClusterizationTree.SerialNumbers.Add(GenericBaseSnSerializer.ToModel(sn));
                }
                else
                {
                    if (!suDictionary.ContainsKey(sn.U_SSCC))
                    {
                        throw new UDOException("Couln't assign Serial Number " + sn.U_SSCC + " to any Storage Unit.", "CT_SR_CA_Doc_SN");
                    }
                    suDictionary[sn.U_SSCC].SerialNumbers.Add(GenericBaseSnSerializer.ToModel(sn));
                }
            }
            return ClusterizationTree;
        }

        /// <summary>
        /// CA counterpart of GetBaseClusterizationTreeDocument, reading the CT_SR_CA_Document
        /// object.
        /// </summary>
        public ClusterizationTree GetClusterizationTreeDocument(string token, string Code, DocumentMasterData.Directions direction)
        {
            var documentMasterData = GetDocumentMasterData(token, Code);
            var suList = documentMasterData.GetTransactionStorageUnits(direction);
            var snList = documentMasterData.GetTransactionSerialNumbers(direction);
            return PrepareClusterizationTree(suList, snList, documentMasterData);
        }

        /// <summary>
        /// Applies the same item-code and revision filtering as the base overload to the CA
        /// document's lists.
        /// </summary>
        public ClusterizationTree GetClusterizationTreeDocument(string token, string Code, string ItemCode, string Revision, DocumentMasterData.Directions direction)
        {
            var documentMasterData = GetDocumentMasterData(token, Code);
            var suList = documentMasterData.GetTransactionStorageUnits(direction);
            var snList = documentMasterData.GetTransactionSerialNumbers(direction);
            List<ITransactionSerialNumber> filteredSNList = new List<ITransactionSerialNumber>();
            List<ITransactionStorageUnitHierarchy> filteredSUList = new List<ITransactionStorageUnitHierarchy>();
            Dictionary<string, ITransactionStorageUnitHierarchy> suSSCCDictionary = new Dictionary<string, ITransactionStorageUnitHierarchy>();
            foreach (var su in suList)
            {
                suSSCCDictionary.Add(su.U_SSCC, su);
            }
            foreach (var sn in snList)
            {
                if (sn.U_ItemCode.Equals(ItemCode) && sn.U_Revision.Equals(Revision))
                {
                    filteredSNList.Add(sn);
                }
                else
                {
                    suSSCCDictionary.Remove(sn.U_SSCC);
                }
            }
            foreach (var su in suSSCCDictionary.Values)
            {
                filteredSUList.Add(su);
            }
            return PrepareClusterizationTree(filteredSUList, filteredSNList, documentMasterData);
        }

        /// <summary>
        /// Same three-stage composition as PrepareBaseClusterizationTree, but with the CA
        /// serializers; units and serial numbers are cast to the CA interfaces before conversion.
        /// </summary>
        protected ClusterizationTree PrepareClusterizationTree(List<ITransactionStorageUnitHierarchy> suList, List<ITransactionSerialNumber> snList, ICADocumentMasterData cADocumentMasterData)
        {
            var ClusterizationTree = ClusterizationSerializer.ToModel(cADocumentMasterData);
            ClusterizationTree.StorageUnits = new List<ClusterizationTreeStorageUnit>();
            ClusterizationTree.SerialNumbers = new List<CATransactionSerialNumber>();
            Dictionary<string, ClusterizationTreeStorageUnit> suDictionary = new Dictionary<string, ClusterizationTreeStorageUnit>();
            int processedSU = 0;
            foreach (var su in suList.Where(s => string.IsNullOrWhiteSpace(s.U_ParentSSCC)))
            {
                var model = SuSerializer.ToModel(su as ICATransactionStorageUnitHierarchy);
                ClusterizationTree.StorageUnits.Add(model);
                suDictionary.Add(su.U_SSCC, model);
                processedSU++;
            }
            var cnt = suList.Count;
            while (suList.Count > processedSU)
            {
                cnt = suList.Count;
                foreach (var cu in suList.Where(s => !string.IsNullOrWhiteSpace(s.U_ParentSSCC)))
                {
                    if (suDictionary.ContainsKey(cu.U_ParentSSCC))
                    {
                        var model = SuSerializer.ToModel(cu as ICATransactionStorageUnitHierarchy);
                        suDictionary[cu.U_ParentSSCC].StorageUnits.Add(model);
                        suDictionary.Add(model.U_SSCC, model);
                        suList.Remove(cu);
                        break;
                    }
                }
                if (cnt == suList.Count)
                {
                    throw new UDOException(string.Format("Couldn't compose Storage Units tree for: {0} elements.", suList.Count), "CT_SR_CA_Doc_SU");
                }
            }
            foreach (var sn in snList)
            {
                if (string.IsNullOrWhiteSpace(sn.U_SSCC))
                {
                    ClusterizationTree.SerialNumbers.Add(GenericSnSerializer.ToModel(sn as ICATransactionSerialNumber));
                }
                else
                {
                    if (!suDictionary.ContainsKey(sn.U_SSCC))
                    {
                        throw new UDOException("Couln't assign Serial Number " + sn.U_SSCC + " to any Storage Unit.", "CT_SR_CA_Doc_SN");
                    }
                    suDictionary[sn.U_SSCC].SerialNumbers.Add(GenericSnSerializer.ToModel(sn as ICATransactionSerialNumber));
                }
            }
            return ClusterizationTree;
        }

        /// <summary>
        /// GetByKey signals failure with a non-zero return code, which goes into the exception
        /// message along with the requested code.
        /// </summary>
        protected ICADocumentMasterData GetDocumentMasterData(string Token, string Code)
        {
            ICADocumentMasterData DocumentMasterData = CoreManager.GetUDO(Token, "CT_SR_CA_Document");
            var rc = DocumentMasterData.GetByKey(Code);
            if (rc != 0)
            {
                throw new UDOException(string.Format("Serialization Document don't exists: {0}. {1}", Code, rc), "CT_SR_CA_Document");
            }
            return DocumentMasterData;
        }

        /// <summary>
        /// Base-document counterpart of GetDocumentMasterData, using the CT_SR_Document object.
        /// </summary>
        protected IDocumentMasterData GetBaseDocumentMasterData(string Token, string Code)
        {
            IDocumentMasterData DocumentMasterData = CoreManager.GetUDO(Token, "CT_SR_Document");
            var rc = DocumentMasterData.GetByKey(Code);
            if (rc != 0)
            {
                throw new UDOException(string.Format("Serialization Document don't exists: {0}. {1}", Code, rc), "CT_SR_Document");
            }
            return DocumentMasterData;
        }
        /// <summary>
        /// Applies the tree's header to the loaded document and collects, from each root unit, the
        /// storage units to add or update and the serial numbers to update. It then writes them all
        /// in one transaction. The collection stage runs before the try, so its errors are neither
        /// wrapped nor rolled back. The same tree object that was passed in is returned.
        /// </summary>
        public ClusterizationTree SaveClusterizationTree(string Token, string Code, ClusterizationTree clusterizationTree)
        {
            ICADocumentMasterData documentMasterData = GetDocumentMasterData(Token, Code);
            documentMasterData = ClusterizationSerializer.Update(documentMasterData, clusterizationTree);
            List<ICATransactionStorageUnitHierarchy> addSUList = new List<ICATransactionStorageUnitHierarchy>();
            List<ICATransactionStorageUnitHierarchy> updateSUList = new List<ICATransactionStorageUnitHierarchy>();
            List<ICATransactionSerialNumber> updateSNList = new List<ICATransactionSerialNumber>();
            foreach (var su in clusterizationTree.StorageUnits)
            {
                var updateList = SuSerializer.GetUDOUpdateListFromTree(Token, documentMasterData, su, GenericSUSerializer, GenericSnSerializer, out List<ICATransactionStorageUnitHierarchy> addList, out List<ICATransactionSerialNumber> sNList);
                addSUList.AddRange(addList);
                updateSUList.AddRange(updateList);
                updateSNList.AddRange(sNList);
            }
            // Names the current step so the wrapped error shows where the save stopped; it stays
            // None if StartTransaction itself fails.
            string state = "None";
            try
            {
                PFCompany.StartTransaction();
                state = "Updating Document";
                // Each write stops the whole save at its first non-zero return code. The document
                // goes first, then added units, updated units and serial numbers.
                if (documentMasterData.Update() != 0)
                {
                    throw new Exception("Exception while saving document.");
                }
                state = "Adding Storage Units";
                foreach (var adding in addSUList)
                {
                    if (adding.Add() != 0)
                    {
                        throw new Exception("Exception while adding Storage Units with SSCC: " + adding.U_SSCC);
                    }
                }
                state = "Updating Storage Units";
                foreach (var updating in updateSUList)
                {
                    if (updating.Update() != 0)
                    {
                        throw new Exception("Exception while updating Storage Units with SSCC: " + updating.U_SSCC);
                    }
                }
                state = "Updating Serial Numbers";
                foreach (var updating in updateSNList)
                {
                    if (updating.Update() != 0)
                    {
                        throw new Exception("Exception while saving Serial Number: " + updating.U_SN);
                    }
                }
                PFCompany.EndTransaction(StopTransactionType.Commit);
                // Runs after the commit, outside the transaction. If it throws, InTransaction is
                // false, so nothing is rolled back, and the error is still wrapped below.
                CylaLia.Serialization.Tools.Tools.SerializationTools.UpdateAncestorsSignatures(Token, documentMasterData.DocEntry, CylaLia.Serialization.Tools.SerializationTools.SerializationDocumentType.Base);
                return clusterizationTree;
            }
            catch (Exception e)
            {
                // Rolls back only if a transaction is open, then rethrows as UDOException carrying
                // the document code, the step and the original message.
                if (PFCompany.InTransaction)
                {
                    PFCompany.EndTransaction(StopTransactionType.Rollback);
                }
                throw new UDOException("Exception while updating Clusterization Tree: " + Code + " at: " + state + ", " + e.Message, "CT_SR_CA_Document");
            }

        }
        #endregion

    }
}
