/*
 * Saves serial-number scans for a batch-serialization transaction and passes document lifecycle
 * calls to the serialization manager over a Service Layer connection. SaveBatchSerialization turns
 * a scanned business item into a serial number model and a storage-unit hierarchy, registers them,
 * stores the result in the session, and updates the item's running quantity and DocEntry.
 * FinishOpenDocument and RemoveSerialOpenDocument forward a document entry or code to the manager,
 * and SaveConfirmation does the same on a background task. Every method gets its own Service Layer
 * connection from the WMS connection and session.
 */
namespace CylaLia.Base.Serialization
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Web.Http;

    using CylaLia.Base.Serialization.Extensions;
    using CylaLia.Base.Serialization.Model.SerializationTransactionInput;
    using CylaLia.Base.Session;
    using CylaLia.Connection;
    using CylaLia.Core.DI;
    using CylaLia.LabelPrinting.WebApiClient;
    using CylaLia.LabelPrinting.WebApiData;
    using CylaLia.ProcessForce.API.Exceptions;
    using CylaLia.Tools.Translations;
    using CylaLia.Tools.WMSConfiguration;
    using CylaLia.WebAPI.Model.BusinessItem;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
    using CylaLia.Base.Extensions;
    using CylaLia.Base.ServiceLayer;
    using CylaLia.WebAPI.Model.BusinessItem.Base;

    using Newtonsoft.Json;

    using NLog;

    public partial class SerializationDocument
    {
        /// <summary>
        /// Returns "Ok" on success; otherwise it returns a message string rather than throwing, so
        /// callers must compare the result text.
        /// </summary>
        public string SaveBatchSerialization(CylaLia.Connection.WMSConnection conn, CylaLia.Base.Session.WMSSession session,
                WebAPI.Model.BusinessItem.BusinessItem value)
        {
            var serialNumberModel = new CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.TransactionSerialNumber();
            var listHierarchyModel = new List<TransactionStorageUnitHierarchy>();

            // The template attributes for this item code and revision are passed on as the options
            // for validating the serial number model.
            dynamic batchSerializationOptions = SerializationExtensions.Manager.GetSerializationTemplateAttributes(conn, session, value["ItemCode"], value["RevisionCode"]);

            serialNumberModel.U_BaseEntry = value["DocEntry"];
            serialNumberModel.U_ItemCode = value["ItemCode"];
            serialNumberModel.U_Revision = value["RevisionCode"];
            serialNumberModel.U_SN = value["SerialNumber"];
            serialNumberModel.U_SSCC = value["SSCC"];

            // The check runs after the fields are copied but before validation and registration,
            // so an empty serial number never reaches the Service Layer.
            if (string.IsNullOrEmpty(value["SerialNumber"]))
                return "Serial Number can not be empty";


            string validatonResult = this.PreparingSerialNumberModelSave(serialNumberModel, batchSerializationOptions, value, conn.Translator());
            if (!validatonResult.Equals("Ok", StringComparison.InvariantCultureIgnoreCase))
                return validatonResult;

            // With no child rows the hierarchy list stays empty, but it is still attached to the
            // document below.
            if (value.Childs.Count > 0)
                PreparingListTransactionStorageUnitHierarchyModelSave(listHierarchyModel, value);

            var placeHolderSerializationDoc = new PlaceHolderSerializationDoc()
            {
                TransactionType = value["BaseDocumentType"],
                TransactionDocEntry = value["BaseDocEntry"],
                SerialNumberModel = serialNumberModel,
                ListSUHierarchyModel = listHierarchyModel
            };

            // The distribution number is overridden only when the header field exists and holds a
            // non-empty value.
            bool hasNewDistNumber = value.Header.Exists(k => k.Name.EqualsICIC("NewDistNumber"));
            if (hasNewDistNumber && !string.IsNullOrEmpty(value["NewDistNumber"]))
            {
                placeHolderSerializationDoc.SerialNumberModel.U_DistNumber = value["NewDistNumber"];
            }

            var slConnection = CylaLia.Base.ServiceLayer.ServiceLayerConnection.GetSericeLayerConnection(conn, session);
            var resultRegisterTransactionSerialNumber = SerializationExtensions.Manager.RegisterTransactionSerialNumber(slConnection, placeHolderSerializationDoc);

            CheckIsDoConfirmationSSCC(conn, resultRegisterTransactionSerialNumber, value);
            // The registration result is kept in the session under this key so it can be reached
            // after this call returns.
            session.Set("ResultRegisterTransactionSerialNumber", resultRegisterTransactionSerialNumber);
            ClearCustomFields(conn, session, value);

            // Each successful scan adds one to the quantity, so a header Quantity of 3 becomes 4,
            // and DisplayQty is formatted with the configured quantity format.
            value["Quantity"] = value.Header.GetValue<double>("Quantity") + 1;
            value["DisplayQty"] = value["Quantity"].ToString(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.QtyNumberFormatInfo);


            // DocEntry is replaced by the base entry returned from registration, and the next call
            // copies it into U_BaseEntry.
            value["DocEntry"] = resultRegisterTransactionSerialNumber.SerialNumberModel.U_BaseEntry;
            return "Ok";
        }

        public void FinishOpenDocument(CylaLia.Connection.WMSConnection conn, CylaLia.Base.Session.WMSSession session, int docEntry)
        {
            var slConnection = CylaLia.Base.ServiceLayer.ServiceLayerConnection.GetSericeLayerConnection(conn, session);
            SerializationExtensions.Manager.FinishOpenDocument(slConnection, docEntry);
        }
        public void RemoveSerialOpenDocument(CylaLia.Connection.WMSConnection conn, CylaLia.Base.Session.WMSSession session, string code)
        {
            var slConnection = CylaLia.Base.ServiceLayer.ServiceLayerConnection.GetSericeLayerConnection(conn, session);

            SerializationExtensions.Manager.RemoveVerificationDocument(slConnection, code);
        }

        private void SaveConfirmation(CylaLia.Connection.WMSConnection conn, CylaLia.Base.Session.WMSSession session,
                PlaceHolderSerializationDoc resultRegisterTransactionSerialNumber, BusinessItem value)
        {
            // The task is not awaited, so this method returns before the confirmation is saved,
            // and the caller never sees errors thrown inside the task.
            Task.Run(() =>
                {
                    var slConnection = CylaLia.Base.ServiceLayer.ServiceLayerConnection.GetSericeLayerConnection(conn, session);
                    SerializationExtensions.Manager.SaveConfirmation(slConnection, resultRegisterTransactionSerialNumber);
                }
                );
        }
    }
}
