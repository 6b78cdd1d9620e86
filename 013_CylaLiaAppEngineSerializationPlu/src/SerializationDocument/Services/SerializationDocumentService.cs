/*
 * Manages serialization document master records. It can read a document's status, create a
 * document linked to a transaction, and set an existing document's status to "RA". Callers refer
 * to documents by DocEntry, but the UDO is added and loaded by Code. Lookups against the
 * @CT_SR_OSDO table translate between the two keys, and each write throws on a nonzero result
 * code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.DocumentMasterData;
using CylaLia.Core2;
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using System;
using System.Collections.Generic;
using DocumentMasterData = CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData.DocumentMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services
{
    public class SerializationDocumentService
    {
        private string token { get; set; }
        private ISerializerHandler serlializerHandler { get; set; }

        public SerializationDocumentService(string token, ISerializerHandler serlializerHandler)
        {

            this.token = token;
            this.serlializerHandler = serlializerHandler;
        }

        public string GetStatusDocument(int docEntry)
        {
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_OSDO", "U_Status", "DocEntry", docEntry);
        }

        /// <summary>
        /// Adds the record first, then looks up its DocEntry through the Code returned from the
        /// save. That value goes back to the caller through the out parameter.
        /// </summary>
        public void CreateNewDocument(string transactionType, int transactionDocEntry, out int docEntry)
        {
            DocumentMasterData doc = new DocumentMasterData();
            doc.U_TransType = transactionType;
            doc.U_TransEntry = transactionDocEntry;
            doc = SaveNewDocumentMasterData(doc);
            docEntry = GetDocEntry(doc.Code);
        }
        /// <summary>
        /// Translates DocEntry to Code to load the record. A nonzero GetByKey result throws
        /// KeyNotFoundException before any change is made. A failed Update throws with the error
        /// description.
        /// </summary>
        public void SaveOpenDocument(int docEntry)
        {
            var repo = (IDocumentMasterData)CoreManager.GetUDO(token, "CT_SR_Document");
            if (repo.GetByKey(GetCode(docEntry)) != 0)
            {
                throw new System.Collections.Generic.KeyNotFoundException();
            }
            repo.U_Status = "RA";

            if (repo.Update() != 0)
            {
                var error = repo.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + error));
            }

        }

        private int GetDocEntry(string code)
        {
            return QueryManager.ExecuteSimpleQuery<int>(token, "@CT_SR_OSDO", "DocEntry", "Code", code);
        }
        private string GetCode(int docEntry)
        {
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_OSDO", "Code", "DocEntry", docEntry);
        }

        /// <summary>
        /// Same add pattern as for serial numbers. The returned model, read back from the entity,
        /// supplies the Code that GetDocEntry needs.
        /// </summary>
        private DocumentMasterData SaveNewDocumentMasterData(DocumentMasterData model)
        {
            var serializer = serlializerHandler.Get<DocumentMasterDataSerializer>();
            var ent = (IDocumentMasterData)CoreManager.GetUDO(token, "CT_SR_Document");
            serializer.FillNew(ent, model);

            if (ent.Add() != 0)
            {
                var error = ent.ErrorDescription;
                throw new Exception(string.Format("Cannot Add : " + error));
            }
            return serializer.ToModel(ent);
        }

        


    }
}
