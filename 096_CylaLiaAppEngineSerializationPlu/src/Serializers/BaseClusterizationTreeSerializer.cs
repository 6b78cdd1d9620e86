/*
 * Builds a BaseClusterizationTree model from a document master data record by copying its key,
 * status and transaction fields one to one. The storage unit and serial number lists start empty,
 * so the caller has to fill the tree.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using System.Collections.Generic;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers
{
    public class BaseClusterizationTreeSerializer
    {
        public BaseClusterizationTree ToModel(IDocumentMasterData udo)
        {
            return new BaseClusterizationTree()
            {
                Code = udo.Code,
                DocEntry = udo.DocEntry,
                U_Status = udo.U_Status,
                U_TransType = udo.U_TransType,
                U_TransEntry = udo.U_TransEntry,
                StorageUnits = new List<BaseClusterizationTreeStorageUnit>(),
                SerialNumbers = new List<Models.TransactionSerialNumber.TransactionSerialNumber>()
            };
        }
    }
}
