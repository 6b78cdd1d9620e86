/*
 * Maps rows of the CA document master data table to a bean. The bean carries transaction and
 * base-document references and a status, and it exposes actions on the draft document. It also
 * offers lookups of the transaction storage units, serial numbers and batch numbers that belong to
 * the document.
 */
namespace CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData
{
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core2.Beans;
    using CylaLia.ProcessForce.API;
    using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
    using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
    using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
    using System.Collections.Generic;

    [AppEngineUDOBean(ObjectType = DBInstall.SerializationDocument.DocumentMasterData.SerializationCADocumentMasterDataTable.OBJECT_CODE,
                      TableName = "@" + DBInstall.SerializationDocument.DocumentMasterData.SerializationCADocumentMasterDataTable.TABLE_NAME,
                      Ignore = false)]
    public interface ICADocumentMasterData : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        /// <summary>
        /// DocEntry has only a getter, unlike the settable U_ fields.
        /// </summary>
        int DocEntry { get; }
        string U_Status { get; set; }
        string U_TransType { get; set; }
        int U_TransEntry { get; set; }
        int U_CABaseDocEntry { get; set; }
        string U_CABaseCode { get; set; }

        /// <summary>
        /// Update stock and code in MO
        /// </summary>
        /// <param name="PFCompany"></param>
        void AcceptDraftDocument(IProcessForceCompany PFCompany);

        /// <summary>
        /// Create Serial Numbers / Batches in SAP
        /// </summary>
        /// <param name="PFCompany"></param>
        void SaveDraftDocument(IProcessForceCompany PFCompany);

        List<ITransactionStorageUnitHierarchy> GetTransactionStorageUnits();

        /// <summary>
        /// The overloads that take a direction narrow the storage unit or serial number list; batch
        /// numbers have no such overload.
        /// </summary>
        List<ITransactionStorageUnitHierarchy> GetTransactionStorageUnits(DocumentMasterData.Directions direction);

        List<ITransactionSerialNumber> GetTransactionSerialNumbers();

        List<ITransactionSerialNumber> GetTransactionSerialNumbers(DocumentMasterData.Directions direction);

        List<ITransactionBatchNumber> GetTransactionBatchNumbers();
    }
}
