/*
 * Exposes document fields by forwarding each property to the underlying SAPbobsCOM documents
 * object held in the documents field. Most properties pass values straight through on every get
 * and set. TaxExtension is instead wrapped once and recorded in the shared disposables list.
 * ReserveInvoice converts between this layer's enum and the SAP enum in both directions.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents, IDisposable, IBaseSap
    {
        public TaxExtension TaxExtension
        {
            get
            {
                // The wrapper is built only on first access and cached, so later reads return the
                // same object and add no further disposables entries.
                if (taxextension == null)
                {
                    taxextension = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxExtension>(documents.TaxExtension, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = taxextension,
                        GetOriginSAPValueMethod = () =>
                        {
                            return documents.TaxExtension;
                        },
                        NameProperty = "TaxExtension"
                    });
                }
                return taxextension;
            }
        }

        public double DownPayment
        {
            get
            {
                return documents.DownPayment;
            }
            set
            {
                documents.DownPayment = value;
            }
        }

        public BoYesNoEnum ReserveInvoice
        {
            get
            {
                // Converted on every get and set, so no enum value is cached in this class.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.ReserveInvoice);
            }
            set
            {
                documents.ReserveInvoice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int LanguageCode
        {
            get
            {
                return documents.LanguageCode;
            }
            set
            {
                documents.LanguageCode = value;
            }
        }

        public string TrackingNumber
        {
            get
            {
                return documents.TrackingNumber;
            }
            set
            {
                documents.TrackingNumber = value;
            }
        }

        public string PickRemark
        {
            get
            {
                return documents.PickRemark;
            }
            set
            {
                documents.PickRemark = value;
            }
        }
    }
}
