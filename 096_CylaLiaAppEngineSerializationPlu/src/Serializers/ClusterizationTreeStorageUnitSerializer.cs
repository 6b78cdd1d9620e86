/*
 * Turns an edited CA clusterization tree back into storage unit and serial number records.
 * GetUDOUpdateListFromTree flattens the tree through the recursive GetListFromTree, which also
 * rewrites layer, parent SSCC and serial number SSCC values on the model itself. It then splits
 * the changed nodes, matched by SSCC, into existing records to update and new records to add, and
 * loads each moved serial number by its code, throwing UDOException if that code is not found.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using System.Collections.Generic;
using CATransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.CATransactionSerialNumber;
using CATransactionStorageUnitHierarchy = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy.CATransactionStorageUnitHierarchy;
using TransactionStorageUnitHierarchy = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers
{
    public class ClusterizationTreeStorageUnitSerializer
    {
        /// <summary>
        /// The returned node has empty child and serial number lists, so nesting is not rebuilt
        /// here.
        /// </summary>
        public ClusterizationTreeStorageUnit ToModel(ICATransactionStorageUnitHierarchy udo)
        {
            var model = new ClusterizationTreeStorageUnit()
            {
                Code = udo.Code,
                U_SSCC = udo.U_SSCC,
                U_ParentSSCC = udo.U_ParentSSCC,
                U_SourceSSCC = udo.U_SourceSSCC,
                U_BaseEntry = udo.U_BaseEntry,
                U_Direction = udo.U_Direction,
                U_LayerId = udo.U_LayerId,
                U_LayerStatus = udo.U_LayerStatus,
                U_Confirm = udo.U_Confirm,
                U_MaxPackSize = udo.U_MaxPackSize,
                Reuse = udo.Reuse,
                IsParentSU = udo.IsParentSU,
                DoUpdate = udo.DoUpdate,
                Description = udo.Description,
                U_CABaseDocEntry = udo.U_CABaseDocEntry,
                SerialNumbers = new List<CATransactionSerialNumber>(),
                StorageUnits = new List<ClusterizationTreeStorageUnit>(),

            };
            return model;
        }

        /// <summary>
        /// Returns the existing units to update and, through the out lists, the new units to add
        /// and the serial numbers that moved. Units are matched to existing records by SSCC among
        /// the document's Out-direction units.
        /// </summary>
        public List<ICATransactionStorageUnitHierarchy> GetUDOUpdateListFromTree(string Token, ICADocumentMasterData document, ClusterizationTreeStorageUnit model, UdoBeanSerializer<CATransactionStorageUnitHierarchy, ICATransactionStorageUnitHierarchy> GenericSUSerializer, UdoBeanSerializer<CATransactionSerialNumber, ICATransactionSerialNumber> GenericSNSerializer, out List<ICATransactionStorageUnitHierarchy> toAddStorageUnits, out List<ICATransactionSerialNumber> toUpdateSerialNumbers)
        {
            List<CATransactionSerialNumber> serialNumbers = new List<CATransactionSerialNumber>();
            // Only nodes that are new or whose layer or parent changed come back, plus every
            // serial number whose SSCC no longer matches its node.
            var toUpdate = GetListFromTree(model, out serialNumbers);
            var ret = new List<ICATransactionStorageUnitHierarchy>();
            toUpdateSerialNumbers = new List<ICATransactionSerialNumber>();
            toAddStorageUnits = new List<ICATransactionStorageUnitHierarchy>();
            var existingStorageUnits = new Dictionary<string, ICATransactionStorageUnitHierarchy>();
            // Only the document's Out-direction units are matching candidates; any other node
            // counts as new.
            var documents = document.GetTransactionStorageUnits(CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData.DocumentMasterData.Directions.Out);
            foreach (var item in documents)
            {
                // Dictionary.Add throws if two existing Out-direction units share an SSCC.
                existingStorageUnits.Add(item.U_SSCC, (ICATransactionStorageUnitHierarchy)item);
            }
            var UDOcode = "CT_SR_CA_Doc_SU";
            foreach (var item in toUpdate)
            {
                // Every changed node is tied to the document's CA base entry, which is written
                // into both base-entry fields before the node is updated or created.
                item.U_CABaseDocEntry = document.U_CABaseDocEntry;
                item.U_BaseEntry = document.U_CABaseDocEntry;
                // A null U_SSCC makes this lookup throw. On a match, the record's Code is copied
                // onto the model so that the update targets the existing record.
                if (existingStorageUnits.ContainsKey(item.U_SSCC))
                {
                    var udo = existingStorageUnits[item.U_SSCC];
                    item.Code = udo.Code;
                    ret.Add(GenericSUSerializer.Update(udo, item));
                }
                else
                {
                    // Each new unit gets a fresh CT_SR_CA_Doc_SU object filled from the node; it
                    // is only returned through the out list and is not saved here.
                    toAddStorageUnits.Add(GenericSUSerializer.FillNew(CoreManager.GetUDO(Token, UDOcode), item));
                }

            }
            foreach (var item in serialNumbers)
            {
                // The serial number is reloaded by its code, so a code missing from the store
                // throws and stops the whole call with nothing returned.
                var udo = GetTransactionSerialNumberByCode(Token, item.Code);
                toUpdateSerialNumbers.Add(GenericSNSerializer.Update(udo, item));
            }
            return ret;
        }
        /// <summary>
        /// Loads one CA storage unit record by key into a newly obtained object; a non-zero
        /// GetByKey result is reported as a UDOException carrying the error number and the object
        /// code.
        /// </summary>
        protected ICATransactionStorageUnitHierarchy GetTransactionStorageUnitHierarchyByCode(string Token, string Code)
        {
            string transactionStorageUnit = "CT_SR_CA_Doc_SU";

            ICATransactionStorageUnitHierarchy transactionStorageUnitUDO = CoreManager.GetUDO(Token, transactionStorageUnit);
            int err = ((IUDOBean)transactionStorageUnitUDO).GetByKey(Code);
            if (err != 0)
                throw new UDOException($"CA Storage Unit {Code} don't exists. {err}", transactionStorageUnit);
            return transactionStorageUnitUDO;

        }
        protected ICATransactionSerialNumber GetTransactionSerialNumberByCode(string Token, string Code)
        {
            string transactionSerialNumber = "CT_SR_CA_Doc_SN";

            ICATransactionSerialNumber transactionSerialNumberUDO = CoreManager.GetUDO(Token, transactionSerialNumber);
            int err = ((IUDOBean)transactionSerialNumberUDO).GetByKey(Code);
            if (err != 0)
                throw new UDOException($"CA Serial Number {Code} don't exists. {err}", transactionSerialNumber);
            return transactionSerialNumberUDO;

        }
        /// <summary>
        /// Walks depth-first, parent before children, changing the model in place; the root starts
        /// at layer 0 with no parent.
        /// </summary>
        protected List<CATransactionStorageUnitHierarchy> GetListFromTree(ClusterizationTreeStorageUnit clusterizationTree, out List<CATransactionSerialNumber> serialNumbers, string parentSSCC = null, int LayerId = 0)
        {
            List<CATransactionStorageUnitHierarchy> ret = new List<CATransactionStorageUnitHierarchy>();
            serialNumbers = new List<CATransactionSerialNumber>();
            foreach (var item in clusterizationTree.SerialNumbers)
            {
                // A serial number listed under a node but carrying another SSCC has moved there,
                // so it takes this node's SSCC and is collected.
                if (item.U_SSCC != clusterizationTree.U_SSCC)
                {
                    item.U_SSCC = clusterizationTree.U_SSCC;
                    serialNumbers.Add(item);
                }
            }
            var IsForUpdate = false;
            if (string.IsNullOrWhiteSpace(clusterizationTree.Code))
            {
                IsForUpdate = true;
            }
            // Layer is depth from the starting node: the root is 0 and its children are 1. A child
            // stored with U_LayerId 2 directly under the root is reset to 1 and collected.
            if (clusterizationTree.U_LayerId != LayerId)
            {
                clusterizationTree.U_LayerId = LayerId;
                IsForUpdate = true;
            }
            // A null or blank parent becomes an empty string, so a root stored with ParentSSCC ""
            // is not marked changed; children receive the current node's SSCC as parent.
            parentSSCC = string.IsNullOrWhiteSpace(parentSSCC) ? "" : parentSSCC;
            if (clusterizationTree.U_ParentSSCC != parentSSCC)
            {
                clusterizationTree.U_ParentSSCC = parentSSCC;
                IsForUpdate = true;
            }
            if (IsForUpdate)
            {
                ret.Add(clusterizationTree);
            }
            foreach (var item in clusterizationTree.StorageUnits)
            {
                // Each child is walked with this node's SSCC and the next layer, and its results
                // follow this node's.
                var newItems = GetListFromTree(item, out var newSerialNumbers, clusterizationTree.U_SSCC, LayerId + 1);
                ret.AddRange(newItems);
                serialNumbers.AddRange(newSerialNumbers);
            }
            return ret;
        }
    }
}
