/*
 * Exposes document fields as pass-through properties over the documents object. The enum-typed
 * properties convert between this layer's enums and the SAPbobsCOM enums on every get and set,
 * while the string and date properties pass values through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCOMBridge, Documents
    {
        #region Imlementation

        public DocumentDeliveryTypeEnum DocumentDelivery
        {
            // Converts on every read, so callers see this layer's enum type. Nothing is cached in
            // this class.
            get => Wrapper.Wrapper.ConvertEnum<DocumentDeliveryTypeEnum>(documents.DocumentDelivery);
            // Converts the other way before writing, so the documents object receives the
            // SAPbobsCOM enum type.
            set => documents.DocumentDelivery = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DocumentDeliveryTypeEnum>(value);
        }

        public BoYesNoEnum ReuseDocumentNum
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.ReuseDocumentNum);
            set => documents.ReuseDocumentNum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum ReuseNotaFiscalNum
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.ReuseNotaFiscalNum);
            set => documents.ReuseNotaFiscalNum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string AuthorizationCode
        {
            // No conversion is done here: each read and write goes straight to the documents
            // object.
            get => documents.AuthorizationCode;
            set => documents.AuthorizationCode = value;
        }

        public System.DateTime StartDeliveryDate
        {
            get => documents.StartDeliveryDate;
            set => documents.StartDeliveryDate = value;
        }

        #endregion
    }
}
