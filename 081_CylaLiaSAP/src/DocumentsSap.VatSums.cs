/*
 * Exposes header fields of the wrapped SAPbobsCOM documents object through the DI.Documents
 * interface. Most properties forward reads and writes directly to documents, while entry numbers,
 * dates and VAT totals are read-only. Browser is wrapped lazily and registered in the shared
 * disposables list.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCOMBridge, DI.Documents
    {
        public string ShipToCode {
            get => documents.ShipToCode;
            set => documents.ShipToCode = value;
        }
        public string Indicator {
            get => documents.Indicator;
            set => documents.Indicator = value;
        }
        public string FederalTaxID {
            get => documents.FederalTaxID;
            set => documents.FederalTaxID = value;
        }
        public DI.DataBrowser Browser {
            get {
                // The wrapper is built on first access and cached in browser, so later reads
                // return the same instance.
                if (browser == null) {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(documents.Browser, this);
                    // The descriptor carries a callback that re-reads documents.Browser along with
                    // the property name.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => documents.Browser,
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }
        public double DiscountPercent {
            get => documents.DiscountPercent;
            set => documents.DiscountPercent = value;
        }
        public string PaymentReference {
            get => documents.PaymentReference;
            set => documents.PaymentReference = value;
        }
        public int DocEntry => documents.DocEntry;
        public DateTime CreationDate => documents.CreationDate;
        public DateTime UpdateDate => documents.UpdateDate;

        public int FinancialPeriod => documents.FinancialPeriod;

        public int TransNum => documents.TransNum;

        /// <summary>
        /// The VAT totals have no setters.
        /// </summary>
        public double VatSum => documents.VatSum;

        public double VatSumSys => documents.VatSumSys;

        public double VatSumFc => documents.VatSumFc;

        /// <summary>
        /// Converts the COM yes/no value into the interface's own DI.BoYesNoEnum type.
        /// </summary>
        public DI.BoYesNoEnum NetProcedure => Wrapper.Wrapper.ConvertEnum<DI.BoYesNoEnum>(documents.NetProcedure);
    }
}
