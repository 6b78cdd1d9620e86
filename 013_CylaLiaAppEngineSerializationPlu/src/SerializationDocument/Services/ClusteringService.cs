/*
 * Assigns an outgoing serial-number record to a batch (distribution number) and, where needed,
 * records that batch as a transaction batch object. Execute picks the number in one of three ways:
 * the serial's own U_DistNumber, a number found among outgoing serial records that match the
 * template's clustering fields, or a freshly generated batch. When the number comes from the
 * serial or the generator, Execute builds batchNumberModelOut from the ProcessForce batch details
 * or the generator result, then copies template-mapped serial fields onto it by reflection. Save
 * must run after Execute, because it stores only a batch model that Execute built. Both methods
 * share state only through the serial and batch model properties.
 */
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.Core2.DI.Database;
using System.Linq;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core2;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using NLog;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using AdditionalBatchDetails = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using TransactionBatchNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.TransactionBatchNumber;
using TransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services
{
    public class ClusteringService
    {
        /// <summary>
        /// Session token passed to the query, revision lookup, batch generator and UDO calls below.
        /// </summary>
        private string token
        {
            get;
            set;
        }

        private List<SerializationTemplateAttribute> templateAttributeList
        {
            get;
            set;
        }

        /// <summary>
        /// Execute reads this model and writes U_DistNumber, and sometimes U_BaseEntry, back into
        /// it.
        /// </summary>
        private TransactionSerialNumber serialNumberModelOut
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor does not set this, so it is null until Execute builds a batch; it also
        /// stays null when Execute reuses a number found by query, and Save treats null as nothing
        /// to store.
        /// </summary>
        private TransactionBatchNumber batchNumberModelOut
        {
            get;
            set;
        }

        private ISerializerHandler serlializerHandler
        {
            get;
            set;
        }

        private ProcessForce.API.IProcessForceCompany PFCompany
        {
            get;
            set;
        }

        private int transactionDocEntry
        {
            get;
            set;
        }

        private bool goodsReceiptAlreadyClustered
        {
            get;
            set;
        }

        public ClusteringService(string token, ProcessForce.API.IProcessForceCompany pFCompany, ISerializerHandler serlializerHandler, TransactionSerialNumber serialNumberModelOut, List<SerializationTemplateAttribute> templateAttributeList, int transactionDocEntry, bool goodsReceiptAlreadyClustered)
        {
            this.token = token;
            this.serlializerHandler = serlializerHandler;
            this.templateAttributeList = templateAttributeList;
            this.serialNumberModelOut = serialNumberModelOut;
            PFCompany = pFCompany;
            this.transactionDocEntry = transactionDocEntry;
            this.goodsReceiptAlreadyClustered = goodsReceiptAlreadyClustered;
        }

        /// <summary>
        /// Ends with the serial holding a distribution number; the batch model is built only for a
        /// generated number or for a number the serial already had.
        /// </summary>
        public void Execute()
        {
            // The serial's own number wins; the lookup runs only when it is empty, and the lookup
            // throws if any clustering field is null.
            string distNumber = string.IsNullOrEmpty(serialNumberModelOut.U_DistNumber) ? FoundDistNumber() : serialNumberModelOut.U_DistNumber;

            if (string.IsNullOrEmpty(distNumber))
            {
                batchNumberModelOut = GenerateNewBatch();
                CompleteBatchNumberModel();

                distNumber = batchNumberModelOut.U_DistNumber;
            }
            else if (!string.IsNullOrEmpty(serialNumberModelOut.U_DistNumber))
            {
                batchNumberModelOut = GetExistingBatch(serialNumberModelOut.U_ItemCode, serialNumberModelOut.U_DistNumber);
                CompleteBatchNumberModel();
                // CompleteBatchNumberModel has already copied the old base entry into the batch
                // model, but SaveTransactionBatchNumber copies it again from the serial, so the
                // saved batch gets this entry.
                if (transactionDocEntry > 0)
                {
                    serialNumberModelOut.U_BaseEntry = transactionDocEntry;
                }
            }
            // For a generated batch this is the generator's number; in the other paths it is the
            // value already chosen above.
            serialNumberModelOut.U_DistNumber = distNumber;
        }

        /// <summary>
        /// Has an effect only after Execute has built a batch model.
        /// </summary>
        public void Save()
        {
            if (batchNumberModelOut != null)
            {
                // if GoodsReceipt is already clustered save the batch only when it is not yet recorded for a document
                if (!goodsReceiptAlreadyClustered || string.IsNullOrEmpty(GetOpenSRDocCode(batchNumberModelOut.U_ItemCode, batchNumberModelOut.U_DistNumber)))
                {
                    SaveTransactionBatchNumber(batchNumberModelOut);
                }
            }
        }

        /// <summary>
        /// Item, revision and base entry are copied first, so a mapped template attribute that
        /// names one of these batch fields overwrites it.
        /// </summary>
        private void CompleteBatchNumberModel()
        {
            batchNumberModelOut.U_ItemCode = serialNumberModelOut.U_ItemCode;
            batchNumberModelOut.U_Revision = serialNumberModelOut.U_Revision;
            batchNumberModelOut.U_BaseEntry = serialNumberModelOut.U_BaseEntry;
            foreach (var prop in templateAttributeList.Where(prp => prp.U_DataSource.Equals("@CT_PF_AdditonalBatch", StringComparison.CurrentCultureIgnoreCase)))
            {
                // The serial property is looked up by the name in U_SNField and written to the
                // batch property named in U_SourceField.
                var sourceValue = serialNumberModelOut.GetType().GetProperty(prop.U_SNField).GetValue(serialNumberModelOut);
                if (sourceValue != null)
                {
                    var destinationProp = batchNumberModelOut.GetType().GetProperty(prop.U_SourceField);
                    if (destinationProp != null)
                    {
                        // Data type "D" forces a DateTime conversion, while other types convert to
                        // the destination property's type; a value Convert.ChangeType cannot
                        // convert throws and aborts Execute.
                        if (prop.U_DataType.Equals("D", StringComparison.InvariantCultureIgnoreCase))
                        {
                            destinationProp.SetValue(batchNumberModelOut, Convert.ChangeType(sourceValue, typeof(DateTime)));
                        }
                        else
                        {
                            destinationProp.SetValue(batchNumberModelOut, Convert.ChangeType(sourceValue, destinationProp.PropertyType));
                        }
                    }
                    else
                    {
                        // A missing destination property or a null source value only logs and
                        // skips that one attribute.
                        LogManager.GetLogger("AppEngine").Error(prop.U_SourceField + " - is NULL");
                    }
                }
                else
                {
                    LogManager.GetLogger("AppEngine").Error(prop.U_SNField + " - is NULL");
                }
            }
        }

        /// <summary>
        /// Builds index-aligned name and value arrays; for example, with two flagged attributes
        /// both arrays hold six entries: the two flagged serial fields, then item code, revision,
        /// direction and base entry.
        /// </summary>
        private string FoundDistNumber()
        {
            var serialNumberProperties = templateAttributeList
                                        .Where(prp => prp.U_ClusteringID.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                        .Select(prp => prp.U_SNField);

            var pNames = new List<string>();
            var pValues = new List<object>();
            foreach (var prop in serialNumberProperties)
            {
                var value = serialNumberModelOut.GetType().GetProperty(prop).GetValue(serialNumberModelOut);
                if (value != null)
                {
                    pNames.Add(prop);
                    pValues.Add(value);
                }
                else
                {
                    // Any flagged field that is null stops the lookup with an Exception that has
                    // no message.
                    throw new Exception();
                }
            }
            pNames.Add("U_ItemCode");
            pValues.Add(serialNumberModelOut.U_ItemCode);
            pNames.Add("U_Revision");
            pValues.Add(serialNumberModelOut.U_Revision);
            pNames.Add("U_Direction");
            // The direction filter is always the literal "Out", so only outgoing serial records
            // can supply a number.
            pValues.Add("Out");
            pNames.Add("U_BaseEntry");
            pValues.Add(serialNumberModelOut.U_BaseEntry);


            // Execute treats a null or empty result as no existing batch and generates a new one.
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_SR_OSDS", "U_DistNumber", pNames.ToArray(), pValues.ToArray());
        }

        /// <summary>
        /// Maps a QC status to its one-letter code; any value without a case, such as
        /// ToBeDetermined, falls to the default and yields "P".
        /// </summary>
        internal string SetQCStatus(AdditionalBatchDetails.QCStatus status)
        {
            switch (status)
            {
                case AdditionalBatchDetails.QCStatus.Failed:
                    return "F";
                case AdditionalBatchDetails.QCStatus.OnHold:
                    return "H";
                case AdditionalBatchDetails.QCStatus.Inspection:
                    return "I";
                case AdditionalBatchDetails.QCStatus.Passed:
                    return "P";
                case AdditionalBatchDetails.QCStatus.QCTesting:
                    return "T";
                default:
                    return "P";
            }
        }
        protected string GetOpenSRDocCode(string itemCode, string distNumber)
        {
            string query = $@"
SELECT 
    T0.""Code"" AS ""Code"" 
FROM ""@CT_SR_OSDB"" T0
WHERE 
    T0.""U_ItemCode"" = {Parameters.ParseParameter(itemCode)}
    AND T0.""U_DistNumber"" = {Parameters.ParseParameter(distNumber)}
";

            QueryManager qm = new QueryManager();

            qm.CommandText = query;
            string docCode = "";

            // The using block disposes the record set once the code has been read.
            using (var recordSet = qm.Execute(token))
            {
                if (recordSet.RecordCount > 0)
                {
                    docCode = recordSet.Fields.Item("Code").Value;
                }
            }

            return docCode;
        }

        /// <summary>
        /// Copies an existing ProcessForce batch into a new model; a non-zero result from the item
        /// and distribution number lookup throws "Batch ... not exists".
        /// </summary>
        private TransactionBatchNumber GetExistingBatch(string itemCode, string distNumber)
        {
            TransactionBatchNumber transactionModel = new TransactionBatchNumber();
            IAdditionalBatchDetails pfBatch = PFCompany.CreatePFObject(ProcessForce.API.Core.ObjectTypes.AdditionalBatchDetails);

            if (pfBatch.GetByItemCodeAndDistNumber(itemCode, distNumber) != 0)
            {
                throw new Exception(string.Format("Batch {0} not exists", distNumber));
            }

            transactionModel.U_BestBefDate = pfBatch.U_BestBefDate;
            transactionModel.U_ConsDate = pfBatch.U_ConsDate;
            transactionModel.U_DistNumber = pfBatch.U_DistNumber;
            transactionModel.U_ExpiryDate = pfBatch.U_ExpiryDate;
            transactionModel.U_ExpiryTime = pfBatch.U_ExpiryTime;
            transactionModel.U_InDate = pfBatch.U_InDate;
            transactionModel.U_LstInDate = pfBatch.U_LstInDate;
            transactionModel.U_NxtInDate = pfBatch.U_NxtInDate;
            transactionModel.U_Origin = pfBatch.U_Origin;
            transactionModel.U_Revision = pfBatch.U_Revision;
            transactionModel.U_RevisionDesc = pfBatch.U_RevisionDesc;
            transactionModel.U_SupNumber = pfBatch.U_SupNumber;
            transactionModel.U_WCoDate = pfBatch.U_WCoDate;
            transactionModel.U_WExDate = pfBatch.U_WExDate;


            // Statuses are compared by enum name, case-insensitively.
            string status = pfBatch.U_Status.ToString();
            string qcStatus = pfBatch.U_QCStatus.ToString();

            if ("Locked".Equals(status, StringComparison.InvariantCultureIgnoreCase))
            {
                // Stores the BatchStatus member's integer value as text, because parsing a
                // member's own name gives back that member; statuses other than these three leave
                // U_Status unset.
                transactionModel.U_Status = ((int)Enum.Parse(typeof(AdditionalBatchDetails.BatchStatus), AdditionalBatchDetails.BatchStatus.Locked.ToString())).ToString();
            }
            else if ("NotAccesible".Equals(status, StringComparison.InvariantCultureIgnoreCase))
            {
                transactionModel.U_Status = ((int)Enum.Parse(typeof(AdditionalBatchDetails.BatchStatus), AdditionalBatchDetails.BatchStatus.NotAccesible.ToString())).ToString();
            }
            else if ("Released".Equals(status, StringComparison.InvariantCultureIgnoreCase))
            {
                transactionModel.U_Status = ((int)Enum.Parse(typeof(AdditionalBatchDetails.BatchStatus), AdditionalBatchDetails.BatchStatus.Released.ToString())).ToString();
            }

            // QC names become letters through SetQCStatus, so ToBeDetermined becomes "P"; a name
            // that matches no branch leaves U_QCStatus unset.
            if ("Failed".Equals(qcStatus, StringComparison.InvariantCultureIgnoreCase))
            {
                transactionModel.U_QCStatus = SetQCStatus(AdditionalBatchDetails.QCStatus.Failed);
            }
            else if ("Inspection".Equals(qcStatus, StringComparison.InvariantCultureIgnoreCase))
            {
                transactionModel.U_QCStatus = SetQCStatus(AdditionalBatchDetails.QCStatus.Inspection);
            }
            else if ("OnHold".Equals(qcStatus, StringComparison.InvariantCultureIgnoreCase))
            {
                transactionModel.U_QCStatus = SetQCStatus(AdditionalBatchDetails.QCStatus.OnHold);
            }
            else if ("Passed".Equals(qcStatus, StringComparison.InvariantCultureIgnoreCase))
            {
                transactionModel.U_QCStatus = SetQCStatus(AdditionalBatchDetails.QCStatus.Passed);
            }
            else if ("QCTesting".Equals(qcStatus, StringComparison.InvariantCultureIgnoreCase))
            {
                transactionModel.U_QCStatus = SetQCStatus(AdditionalBatchDetails.QCStatus.QCTesting);
            }
            else if ("ToBeDetermined".Equals(qcStatus, StringComparison.InvariantCultureIgnoreCase))
            {
                transactionModel.U_QCStatus = SetQCStatus(AdditionalBatchDetails.QCStatus.ToBeDetermined);
            }


            return transactionModel;
        }

        /// <summary>
        /// Looks up the revision name first and passes it with the revision code to the generator;
        /// unlike GetExistingBatch, U_Status here takes the generator's status string as it is.
        /// </summary>
        private TransactionBatchNumber GenerateNewBatch()
        {
            TransactionBatchNumber model = new TransactionBatchNumber();
            var revision = ProcessForce.API.Tools.ItemUtils.ItemDetails.GetRevisionName(token, serialNumberModelOut.U_ItemCode, serialNumberModelOut.U_Revision);
            BatchNumberGeneratedResults result = BatchNumberGenerator.GenerateBatch(token, serialNumberModelOut.U_ItemCode, "", serialNumberModelOut.U_Revision, revision, true, "", "");

            model.U_BestBefDate = result.BestBeforeDate;
            model.U_ConsDate = result.ConsumeDate;
            model.U_DistNumber = result.DistNumber;
            model.U_ExpiryDate = result.ExpiryDate;
            model.U_ExpiryTime = result.ExpiryTime;
            model.U_InDate = result.InspectionDate;
            model.U_LstInDate = result.LastInspectionDate;
            model.U_NxtInDate = result.NextInspectionDate;
            model.U_Origin = result.Origin;
            model.U_QCStatus = result.QCStatusStr.ToString();
            model.U_Revision = result.Revision;
            model.U_RevisionDesc = result.RevisionDscription;
            model.U_Status = result.StatusStr;
            model.U_SupNumber = result.SuppNumber;
            model.U_WCoDate = result.WarningConsumeDate;
            model.U_WExDate = result.WarningExpiryDate;

            return model;
        }

        /// <summary>
        /// Needs the serial's U_BaseEntry to hold a value when .Value is read; a non-zero result
        /// from Add throws with the UDO's error description.
        /// </summary>
        private void SaveTransactionBatchNumber(TransactionBatchNumber model)
        {
            var batchSerializer = serlializerHandler.Get<TransactionBatchNumberSerializer>();
            var obj = (ITransactionBatchNumber)CoreManager.GetUDO(token, "CT_SR_Doc_BN");

            model.U_BaseEntry = serialNumberModelOut.U_BaseEntry.Value;

            batchSerializer.FillNew(obj, model);

            if (obj.Add() != 0)
            {
                string message = obj.ErrorDescription;
                throw new Exception(string.Format("Cannot Add : " + message));
            }

            model = batchSerializer.ToModel(obj);
        }

    }
}
