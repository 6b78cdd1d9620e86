/*
 * Runs one serialization transaction for a single serial-number model as a fixed pipeline: check
 * the base document's status, register serial numbers, cluster, package, then save. The
 * constructor loads the item revision's template attributes and decides the already-clustered flag
 * once, and later steps share both. The model output by serial-number registration replaces the
 * input model, so clustering and packaging work on that output. Save wraps document creation, the
 * three services' saves and the signature update in one company transaction.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Custom.Model;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services;
using CylaLia.AppEngine.SerializationPlugin.Tools;
using CylaLia.ProcessForce.API;
using static CylaLia.Serialization.Tools.Tools;
using System;
using System.Collections.Generic;


namespace CylaLia.AppEngine.SerializationPlugin
{
    public class SerializationDocumentManager
    {
        private string token { get; set; }


        private string transactionType { get; set; }
        private int transactionDocEntry { get; set; }
        private TransactionSerialNumber serialNumberModel { get; set; }
        private List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModel { get; set; }
        private List<SerializationTemplateAttribute> listSerializationTemplateAttribute { get; set; }


        private RegisterSerialNumberService registerSerialNumberService { get; set; }
        private ClusteringService clusteringService { get; set; }
        private PackagingService packagingService { get; set; }

        private ISerializerHandler serlializerHandler { get; set; }
        private IProcessForceCompany PFCompany { get; set; }

        /// <summary>
        /// Set once in the constructor and passed to the clustering step; nothing changes it
        /// afterwards.
        /// </summary>
        private bool goodsReceiptAlreadyClustered { get; set; }

        #region METHODS

        #region CONSTRUCTOR

        public SerializationDocumentManager(string token, IProcessForceCompany pFCompany, string transactionType, int transactionDocEntry,
            ISerializerHandler serlializerHandler,
            TransactionSerialNumber serialNumberModel, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModel)
        {
            this.token = token;
            PFCompany = pFCompany;
            this.serlializerHandler = serlializerHandler;
            this.serialNumberModel = serialNumberModel;
            this.listStorageUnitHierarchyModel = listStorageUnitHierarchyModel;
            this.transactionType = transactionType;
            this.transactionDocEntry = transactionDocEntry;

            // Runs before anything else reads the attributes; it needs serialNumberModel non-null,
            // with its item code and revision set.
            LoadListSerializationTemplateAttribute();
            goodsReceiptAlreadyClustered = IsGoodsReceiptAlreadyClustered();
        }

        #endregion

        #region PUBLIC

        /// <summary>
        /// U_BaseEntry must have a value here because .Value is read. Each step runs only if the
        /// earlier ones succeeded, so Save, and with it the transaction, is reached only when
        /// registration, clustering and packaging all succeed.
        /// </summary>
        public void Execute()
        {
            // sprawdzenie stanu dokumentu
            CheckStatusDocument(serialNumberModel.U_BaseEntry.Value);
            // serualizacja
            ExecuteRegisterSerialNumberService();
            // klastrowanie
            ExecuteClusteringService();
            // packing
            ExecutePackagingService();
            // komit transakcji
            Save();
        }

        /// <summary>
        /// Valid only after Execute: both services are created there and are null before it runs.
        /// </summary>
        public PlaceHolderSerializationDoc GetResult()
        {
            return new PlaceHolderSerializationDoc
            {
                SerialNumberModel = registerSerialNumberService.GetModelSerialNumberOut(),
                ListSUHierarchyModel = packagingService.GetListStorageUnitHierarchyModelOut()
            };
        }

        #endregion

        #region PRIVATE

        private void CheckStatusDocument(int docEntry)
        {
            // -1 marks a model with no serialization document yet, so there is no status to check;
            // CreateSerializationDocument later creates the document for this case.
            if (docEntry == -1)
                return;

            var sDocService = new SerializationDocumentService(token, null);
            // The status code is compared ignoring case, so "ra" blocks as well.
            if (sDocService.GetStatusDocument(docEntry).Equals("RA", StringComparison.CurrentCultureIgnoreCase))
                throw new Exception("Document have status Ready For Accept. You can not modify.");
        }

        private void LoadListSerializationTemplateAttribute()
        {
            var sTools = new Tools.SerializationTools();
            listSerializationTemplateAttribute = sTools.GetSerializationTemplateAttributes(token, serialNumberModel.U_ItemCode, serialNumberModel.U_Revision);
        }

        private void ExecuteRegisterSerialNumberService()
        {
            registerSerialNumberService = new RegisterSerialNumberService(token, serlializerHandler, serialNumberModel, listSerializationTemplateAttribute);
            registerSerialNumberService.Execute();
            // The registered model replaces the field, so clustering, packaging,
            // CreateSerializationDocument and the signature update all use the output model.
            serialNumberModel = registerSerialNumberService.GetModelSerialNumberOut();
        }

        private void ExecuteClusteringService()
        {
            clusteringService = new ClusteringService(token, PFCompany, serlializerHandler, serialNumberModel, listSerializationTemplateAttribute,
                transactionDocEntry, goodsReceiptAlreadyClustered);
            clusteringService.Execute();
        }

        private void ExecutePackagingService()
        {
            packagingService = new PackagingService(token, serlializerHandler, serialNumberModel, listStorageUnitHierarchyModel);
            packagingService.Execute();
        }

        private void CreateSerializationDocument()
        {
            // Example: when U_BaseEntry is -1, a new document is created for transactionType and
            // transactionDocEntry, and its new entry, say 57, is written back into U_BaseEntry;
            // any other value keeps the existing document.
            if (serialNumberModel.U_BaseEntry == -1)
            {
                var sDocService = new SerializationDocumentService(token, serlializerHandler);
                var newDocEntry = 0;
                sDocService.CreateNewDocument(transactionType, transactionDocEntry, out newDocEntry);
                serialNumberModel.U_BaseEntry = newDocEntry;
            }
        }


        private bool IsGoodsReceiptAlreadyClustered()
        {
            // Only type code "59" with a positive entry counts: ("59", 12) gives true, while
            // ("59", 0) or any other type gives false.
            if (transactionType == "59" &&
                transactionDocEntry > 0)
            {
                return true;
            }
            return false;
        }

        private void Save()
        {
            try
            {
                PFCompany.StartTransaction();
                // Runs first inside the transaction, so a newly created document entry is in
                // U_BaseEntry before the services save and before the signature update, and it is
                // rolled back with them on failure.
                CreateSerializationDocument();
                registerSerialNumberService.Save();
                clusteringService.Save();
                packagingService.Save();

                // The ancestor signatures are refreshed from the document entry only when
                // U_BaseEntry has a value.
                if(serialNumberModel.U_BaseEntry != null)
                {
                    CylaLia.Serialization.Tools.Tools.SerializationTools.UpdateAncestorsSignatures(token, serialNumberModel.U_BaseEntry.Value, CylaLia.Serialization.Tools.SerializationTools.SerializationDocumentType.Base);
                }

                PFCompany.EndTransaction(StopTransactionType.Commit);
            }
            catch (Exception)
            {
                // The check avoids ending a transaction that was never started or has already
                // ended, for example when StartTransaction itself threw; the original exception is
                // then rethrown unchanged.
                if (PFCompany.InTransaction)
                    PFCompany.EndTransaction(StopTransactionType.Rollback);
                throw;
            }
        }

        #endregion
        #endregion

    }

}
