/*
 * Changes serialization records one at a time: each public method loads a user-defined object by
 * key through CoreManager, changes it and writes it back. A non-zero key lookup throws
 * KeyNotFoundException, and a failed Update or Delete throws with the object's error description.
 * The serial-number methods accept, transfer or delete a CT_SR_Doc_SN record by its code. The
 * document methods first turn a DocEntry into a document code through @CT_SR_OSDO, then set the
 * status to "AC" or "CL".
 */
using System;
using System.Collections.Generic;

using CylaLia.Core2.DI.Database;
using CylaLia.Core2;

using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Tools;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services
{
    public class VerificationService
    {
        private string Token { get; set; }

        public VerificationService(string token)
        {
            Token = token;
        }

        public void DoAcceptSerialNumber(string serialNumberCode)
        {
            var obj = (ITransactionSerialNumber)CoreManager.GetUDO(Token, "CT_SR_Doc_SN");
            if (obj.GetByKey(serialNumberCode) != 0)
                throw new KeyNotFoundException();

            obj.U_Accepted = "Y";

            if (obj.Update() != 0)
            {
                string message = obj.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + message));
            }
        }

        public void TransferSerialNumberBetweenSU(string serialNumberCode)
        {
            var obj = (ITransactionSerialNumber)CoreManager.GetUDO(Token, "CT_SR_Doc_SN");
            if (obj.GetByKey(serialNumberCode) != 0)
                throw new KeyNotFoundException();

            // The target SSCC must be copied before U_ToSSCC is cleared, or the move would lose
            // it.
            obj.U_SSCC = obj.U_ToSSCC;
            obj.U_ToSSCC = "";
            obj.U_Accepted = "Y";

            if (obj.Update() != 0)
            {
                string message = obj.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + message));
            }
        }

        public void RemoveSerialNumberByCode(string serialNumberCode)
        {
            var obj = (ITransactionSerialNumber)CoreManager.GetUDO(Token, "CT_SR_Doc_SN");
            if (obj.GetByKey(serialNumberCode) != 0)
                throw new KeyNotFoundException();

            if (obj.Delete() != 0)
            {
                string message = obj.ErrorDescription;
                throw new Exception(string.Format("Cannot Delete : " + message));
            }
        }

        /// <summary>
        /// Marks the document with status "AC" after resolving its code from the entry number.
        /// </summary>
        public void SaveDocument(int docEntry)
        {
            var obj = (IDocumentMasterData)CoreManager.GetUDO(Token, "CT_SR_Document");
            if (obj.GetByKey(GetDocumentCode(docEntry)) != 0)
                throw new KeyNotFoundException();

            obj.U_Status = "AC";

            if (obj.Update() != 0)
            {
                string message = obj.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + message));
            }
        }

        /// <summary>
        /// Same steps as SaveDocument, but sets status "CL".
        /// </summary>
        public void CloseDocument(int docEntry)
        {
            var obj = (IDocumentMasterData)CoreManager.GetUDO(Token, "CT_SR_Document");
            if (obj.GetByKey(GetDocumentCode(docEntry)) != 0)
                throw new KeyNotFoundException();

            obj.U_Status = "CL";

            if (obj.Update() != 0)
            {
                string message = obj.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + message));
            }
        }

        private string GetDocumentCode(int docEntry)
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_SR_OSDO", "Code", "DocEntry", docEntry);
        }
    }
}
