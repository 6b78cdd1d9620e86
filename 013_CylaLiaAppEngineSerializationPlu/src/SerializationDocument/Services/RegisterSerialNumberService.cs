/*
 * Turns an incoming transaction serial number into a linked pair of "In" and "Out" records and
 * stores both. The constructor marks the caller's model as "In". Execute then clones it into the
 * "Out" model and fills that copy's fields from the template attributes by reflection. Execute
 * must run before GetModelSerialNumberOut or Save, because the output model stays null until then.
 * Save stores the input first, so that its new Code can be written onto the output record before
 * that one is stored.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionSerialNumber;
using CylaLia.Core2;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services
{
    public class RegisterSerialNumberService
    {
        private string token { get; set; }
        private List<SerializationTemplateAttribute> listTemplateAttributes { get; set; }
        private TransactionSerialNumber modelIn { get; set; }
        private TransactionSerialNumber modelOut { get; set; }
        private ISerializerHandler serlializerHandler { get; set; }

        /// <summary>
        /// Sets U_Direction on the passed object itself, so the caller's model is changed as well.
        /// </summary>
        public RegisterSerialNumberService(string token, ISerializerHandler serlializerHandler, TransactionSerialNumber modelIn, List<SerializationTemplateAttribute> listTemplateAttributes)
        {
            this.token = token;
            this.serlializerHandler = serlializerHandler;
            this.listTemplateAttributes = listTemplateAttributes;
            this.modelIn = modelIn;
            this.modelIn.U_Direction = "In";
        }
        public void Execute()
        {
            PreparingModelOut();
        }
        public TransactionSerialNumber GetModelSerialNumberOut()
        {
            return modelOut;
        }
        /// <summary>
        /// Copies U_BaseEntry from the output to the input before the input is added. After that,
        /// the output points to the saved input through U_SNSourceCode. PreparingModelOut clears
        /// U_SSCC, so U_Accepted becomes "Y" unless the SSCC was set on the output model after
        /// Execute.
        /// </summary>
        public void Save()
        {
            modelIn.U_BaseEntry = modelOut.U_BaseEntry;
            modelIn = SaveTransactionSerialNumber(modelIn);

            modelOut.U_SNSourceCode = modelIn.Code;
            modelOut.U_Accepted = string.IsNullOrEmpty(modelOut.U_SSCC) ? "Y" : "N";
            modelOut = SaveTransactionSerialNumber(modelOut);
        }

        private void PreparingModelOut()
        {
            // The clone keeps every input value, then only the direction and the SSCC are
            // overridden.
            modelOut = modelIn.Clone();
            modelOut.U_Direction = "Out";
            modelOut.U_SSCC = "";
            CompleteAttributeFromTemplate();
        }
        private void CompleteAttributeFromTemplate()
        {
            // For each attribute whose data source is "SerialDetails", it reads the property named
            // by U_SNField and copies it into the property named by U_SourceField.
            // Convert.ChangeType converts the value to the target property's type. Null values and
            // unknown target properties are logged, and that attribute is skipped.
            foreach (var x in listTemplateAttributes.Where(prp => prp.U_DataSource.Equals("SerialDetails", StringComparison.CurrentCultureIgnoreCase)))
            {
                var val = modelOut.GetType().GetProperty(x.U_SNField).GetValue(modelOut, null);
                if (val != null)
                {
                    var para = modelOut.GetType().GetProperty(x.U_SourceField);
                    if (para != null)
                        para.SetValue(modelOut, Convert.ChangeType(val, para.PropertyType), null);
                    else
                        LogManager.GetLogger("AppEngine").Error(x.U_SourceField + " - is NULL");
                }
                else
                    LogManager.GetLogger("AppEngine").Error(x.U_SNField + " - is NULL");
            }



            // Only the first "DocumentLine" attribute whose source field is "BaseEntry" counts.
            // Its value is parsed into U_BaseDocEntry, so "123" gives 123, while "abc" gives 0,
            // because TryParse writes 0 on failure.
            var templateAttributeDocEntry = listTemplateAttributes.FirstOrDefault(prp =>
               prp.U_DataSource.Equals("DocumentLine", StringComparison.InvariantCultureIgnoreCase) &&
               prp.U_SourceField.Equals("BaseEntry", StringComparison.InvariantCultureIgnoreCase)
             );

            if (templateAttributeDocEntry != null)
            {
                var val = modelOut.GetType().GetProperty(templateAttributeDocEntry.U_SNField).GetValue(modelOut, null);
                if (val != null)
                {
                    int docEntry = 0;
                    int.TryParse(val.ToString(), out docEntry);
                    modelOut.U_BaseDocEntry = docEntry;
                }
                else
                    LogManager.GetLogger("AppEngine").Error(templateAttributeDocEntry.U_SNField + " - is NULL");
            }
        }
        /// <summary>
        /// Adds a new "CT_SR_Doc_SN" record filled from the model. A nonzero Add result throws with
        /// the error description. The model returned is read back from the added entity, which is
        /// where Save gets the input's Code.
        /// </summary>
        private TransactionSerialNumber SaveTransactionSerialNumber(TransactionSerialNumber model)
        {
            var serializer = serlializerHandler.Get<TransactionSerialNumberSerializer>();
            var ent = (ITransactionSerialNumber)CoreManager.GetUDO(token, "CT_SR_Doc_SN");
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
