/*
 * Writes confirmed edits of a serialization document back through its user-defined objects. It
 * updates one transaction serial number record and each storage-unit hierarchy row flagged for
 * update. The constructor only stores the token, serializer handler and models. Execute then
 * checks the document status, updates the serial number, and then updates each flagged hierarchy
 * row, in that order. Every write loads the record by Code, copies the model onto it with the
 * matching serializer and saves it, throwing when the load or the save returns a nonzero result.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionStorageUnitHierarchy;
using CylaLia.Core2;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.TransactionSerialNumber;
using TransactionStorageUnitHierarchy = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy.TransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services
{
    public class ConfirmationService
    {
        private string token { get; set; }
        private TransactionSerialNumber serialNumberModel { get; set; }
        private List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModel { get; set; }
        private ISerializerHandler serlializerHandler { get; set; }

        public ConfirmationService(string token, ISerializerHandler serlializerHandler, TransactionSerialNumber serialNumberModel, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModel)
        {
            this.token = token;
            this.serlializerHandler = serlializerHandler;
            this.serialNumberModel = serialNumberModel;
            this.listStorageUnitHierarchyModel = listStorageUnitHierarchyModel;
        }

        /// <summary>
        /// The status check runs first, so a document in status RA is rejected before any record is
        /// written. U_BaseEntry must hold a value, since it supplies the document entry.
        /// </summary>
        public void Execute()
        {
            CheckStatusDocument(serialNumberModel.U_BaseEntry.Value);
            UpdateSerialNumberExecutor();
            UpdateSUHierarchyExecutor();
        }

        private void CheckStatusDocument(int docEntry)
        {
            var service = new SerializationDocumentService(token, null);
            // The comparison ignores case under the current culture, so "ra" also blocks the
            // change.
            if (service.GetStatusDocument(docEntry).Equals("RA", StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception("Document have status Ready For Accept. You can not modify.");
            }
        }

        private void UpdateSerialNumberExecutor()
        {
            UpdateTransactionSerialNumber(serialNumberModel);
        }

        private void UpdateSUHierarchyExecutor()
        {
            // Only rows whose DoUpdate is true are written. DoUpdate must hold a value on every
            // row, since reading .Value of an empty nullable throws.
            foreach (var Item in listStorageUnitHierarchyModel.Where(prp => prp.DoUpdate.Value == true))
            {
                UpdateTransactionStorageUnitHierarchy(Item);
            }
        }

        private void UpdateTransactionSerialNumber(TransactionSerialNumber model)
        {
            var serializer = serlializerHandler.Get<TransactionSerialNumberSerializer>();

            ITransactionSerialNumber udo = (ITransactionSerialNumber)CoreManager.GetUDO(this.token, "CT_SR_Doc_SN");

            // A nonzero result from GetByKey means the record with this Code could not be loaded,
            // so no field is copied and nothing is updated.
            if (udo.GetByKey(model.Code) != 0)
                throw new KeyNotFoundException();

            serializer.Update(udo, model);
            // Update returns zero on success; otherwise the UDO's ErrorDescription is carried in
            // the thrown exception's message.
            if (udo.Update() != 0)
            {
                string errDesciption = udo.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + errDesciption));
            }

            model = serializer.ToModel(udo);
        }

        private void UpdateTransactionStorageUnitHierarchy(TransactionStorageUnitHierarchy model)
        {
            var serializer = serlializerHandler.Get<TransactionStorageUnitHierarchySerializer>();

            ITransactionStorageUnitHierarchy udo = (ITransactionStorageUnitHierarchy)CoreManager.GetUDO(this.token, "CT_SR_Doc_SU");

            if (udo.GetByKey(model.Code) != 0)
                throw new KeyNotFoundException();

            serializer.Update(udo, model);
            if (udo.Update() != 0)
            {
                string errDesciption = udo.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + errDesciption));
            }
            model = serializer.ToModel(udo);
        }
    }
}
