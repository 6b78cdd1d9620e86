/*
 * Declares higher-level serialization helpers over document master data. Code-listing methods
 * return string arrays. Lookups convert between a document's string Code and its int DocEntry, in
 * both directions. Counting methods return an int count for a batch. The GetClusteringTreeOfCodes
 * methods build a ClusteringTreeOfCodes from an IDocumentMasterData and also hand back, through an
 * out parameter, a dictionary of ClusteringTreeOfCodes entries keyed by string.
 */
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using System.Collections.Generic;

namespace CylaLia.Serialization.Tools
{
    public interface ISerializationTools
    {
        /// <summary>
        /// Takes only a Token and returns nothing, so any result is a side effect.
        /// </summary>
        void RecalculateRulesPositions(string Token);
        void RemoveAllAllocatedSerialNumbers(string Token, string PoolCode);
        string[] GetDocumentMasterDataBatchesCodes(string Token, int BaseEntry);
        string[] GetDocumentMasterDataSerialsCodes(string Token, int BaseEntry);
        string[] GetDocumentMasterDataSerialsCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction);
        string[] GetDocumentMasterDataSUCodes(string Token, int BaseEntry);
        string[] GetDocumentMasterDataSUCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction);
        string[] GetCADocumentMasterDataBatchesCodes(string Token, int BaseEntry);
        string[] GetCADocumentMasterDataSerialsCodes(string Token, int BaseEntry);
        string[] GetCADocumentMasterDataSerialsCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction);
        string[] GetCADocumentMasterDataSUCodes(string Token, int BaseEntry);
        string[] GetCADocumentMasterDataSUCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction);
        string GetDocumentMasterDataCodeByDocEntry(string Token, int DocEntry);
        string GetCADocumentMasterDataCodeByDocEntry(string Token, int DocEntry);
        int GetDocumentMasterDataDocEntryByCode(string Token, string Code);
        int GetCADocumentMasterDataDocEntryByCode(string Token, string Code);
        string GetCADocumentMasterDataCodeByCABaseEntry(string Token, int CADocEntry);
        int CountSerializationDocumentSerialNumbersForBatch(string Token, int BaseEntry, string DistNumber, string ItemCode);
        int CountCASerializationDocumentSerialNumbersForBatch(string Token, int CABaseEntry, string DistNumber, string ItemCode);
        /// <summary>
        /// Two overloads accept the document either by int docEntry or by string code, each with a
        /// SerializationTools.SerializationDocumentType argument.
        /// </summary>
        void UpdateAncestorsSignatures(string token, int docEntry, SerializationTools.SerializationDocumentType serializationDocumentType);
        void UpdateAncestorsSignatures(string token, string code, SerializationTools.SerializationDocumentType serializationDocumentType);
        ClusteringTreeOfCodes GetClusteringTreeOfCodes(IDocumentMasterData Document, out Dictionary<string, ClusteringTreeOfCodes> index);
        /// <summary>
        /// This overload also takes an explicit list of ITransactionStorageUnitHierarchy entries
        /// alongside the document.
        /// </summary>
        ClusteringTreeOfCodes GetClusteringTreeOfCodes(IDocumentMasterData Document, List<ITransactionStorageUnitHierarchy> suList, out Dictionary<string, ClusteringTreeOfCodes> index);
        /// <summary>
        /// One overload takes an ItemGroupCode; the other omits it and takes only the item and
        /// revision codes.
        /// </summary>
        string GetTemplateCodeBaseOnRule(string Token, int ItemGroupCode, string ItemCode, string RevisionCode);
        string GetTemplateCodeBaseOnRule(string Token, string ItemCode, string RevisionCode);
    }
}
