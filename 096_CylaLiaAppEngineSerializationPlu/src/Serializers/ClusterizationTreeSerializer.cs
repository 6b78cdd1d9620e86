/*
 * Converts between a CA document master data record and a ClusterizationTree model in both
 * directions. ToModel copies the header fields into a new tree with empty child lists, and Update
 * writes the editable header fields back onto the same record it was given.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using System.Collections.Generic;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers
{
    public class ClusterizationTreeSerializer
    {
        public ClusterizationTree ToModel(ICADocumentMasterData udo)
        {

            return new ClusterizationTree()
            {
                Code = udo.Code,
                DocEntry = udo.DocEntry,
                U_Status = udo.U_Status,
                U_TransType = udo.U_TransType,
                U_TransEntry = udo.U_TransEntry,
                U_CABaseDocEntry = udo.U_CABaseDocEntry,
                U_CABaseCode = udo.U_CABaseCode
                ,StorageUnits = new List<ClusterizationTreeStorageUnit>()
                , SerialNumbers = new List<Models.TransactionSerialNumber.CATransactionSerialNumber>()
            };
        }
        public ICADocumentMasterData Update(ICADocumentMasterData udo, ClusterizationTree model)
        {
            udo.U_Status = model.U_Status;
            udo.U_TransType = model.U_TransType;
            // A null TransEntry or CABaseDocEntry in the model leaves the record's current value
            // in place, while status, transaction type and base code are overwritten even when
            // null.
            if (model.U_TransEntry.HasValue)
                udo.U_TransEntry = model.U_TransEntry.Value;
            if (model.U_CABaseDocEntry.HasValue)
                udo.U_CABaseDocEntry = model.U_CABaseDocEntry.Value;
            udo.U_CABaseCode = model.U_CABaseCode;
            return udo;
        }

    }
}
