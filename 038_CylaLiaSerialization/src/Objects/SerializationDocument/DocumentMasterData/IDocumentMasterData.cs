/*
 * Declares the serialization document header, which its attribute binds to table @CT_SR_OSDO and
 * object type CT_SR_Document, with Code as master key. Next to status and transaction fields, the
 * interface exposes the document's storage unit, serial number and batch number lines as typed
 * lists. It also declares two actions: one that takes an IProcessForceCompany, and AcceptDocument.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;
using CylaLia.ProcessForce.API;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData
{
    [AppEngineUDOBean(Ignore = false, TableName = "@CT_SR_OSDO", ObjectType = "CT_SR_Document")]
    public interface IDocumentMasterData : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        int DocEntry { get;  }
        string U_Status { get; set; }
        string U_TransType { get; set; }
        int U_TransEntry { get; set; }
        [AppEnginePropertyReadOnly()]
        bool DS_IsCADocumentCreated { get;  }
        void CreateOpenClusterizationDocument(IProcessForceCompany PFCompany);
        void AcceptDocument();
        List<ITransactionStorageUnitHierarchy> GetTransactionStorageUnits();
        /// <summary>
        /// Storage units and serial numbers each get a second overload filtered by
        /// DocumentMasterData.Directions. Batch numbers are offered only unfiltered.
        /// </summary>
        List<ITransactionStorageUnitHierarchy> GetTransactionStorageUnits(DocumentMasterData.Directions direction);
        List<ITransactionSerialNumber> GetTransactionSerialNumbers();
        List<ITransactionSerialNumber> GetTransactionSerialNumbers(DocumentMasterData.Directions direction);
        List<ITransactionBatchNumber> GetTransactionBatchNumbers();
    }
}
