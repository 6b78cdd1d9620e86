/*
 * Exposes fields of a wrapped SAP Business One document (the documents field) as base-layer
 * properties. Most accessors read or write the underlying COM object directly, and the [Log]
 * aspect from PostSharp traces each marked accessor call. WithholdingTaxData is wrapped lazily
 * once, cached in a field, and recorded in the shared disposables list.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        public CylaLia.BaseLayer.DI.WithholdingTaxData WithholdingTaxData
        {
            get
            {
                // The wrapper is built on first read only, so every later read returns the same
                // cached instance.
                if (withholdingtaxdata == null)
                {
                    withholdingtaxdata = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxData>(documents.WithholdingTaxData, this);
                    // The descriptor stores the wrapper, a callback that rereads the current COM
                    // value, and the property name, which keeps this wrapper tracked in
                    // disposables.
                    disposables.Add(new DisposeDecriptor { BaseObject = withholdingtaxdata, GetOriginSAPValueMethod = () => { return documents.WithholdingTaxData; }, NameProperty = "WithholdingTaxData" });
                }
                return withholdingtaxdata;
            }
        }



        public string DocObjectCodeEx
        {
            [Log]
            get
            {
                return documents.DocObjectCodeEx;
            }
            [Log]
            set
            {
                documents.DocObjectCodeEx = value;

            }
        }

        public string Address2
        {
            [Log]
            get
            {
                return documents.Address2;
            }
            [Log]
            set
            {
                documents.Address2 = value;
            }
        }

        /// <summary>
        /// Read-only; the SAP enum value is converted to the base-layer BoStatus on each read.
        /// </summary>
        public BaseLayer.DI.BoStatus DocumentStatus => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoStatus>(documents.DocumentStatus);

        /// <summary>
        /// Read-only pass-through, without a [Log] trace.
        /// </summary>
        public string PeriodIndicator => documents.PeriodIndicator;

        public string PayToCode
        {
            [Log]
            set { documents.PayToCode = value; }
            [Log]
            get { return documents.PayToCode; }
        }

        public int DocumentsOwner
        {
            [Log]
            set { documents.DocumentsOwner = value; }
            [Log]
            get { return documents.DocumentsOwner; }
        }

        public string FolioPrefixString
        {
            [Log]
            set { documents.FolioPrefixString = value; }
            [Log]
            get { return documents.FolioPrefixString; }
        }
    }
}
