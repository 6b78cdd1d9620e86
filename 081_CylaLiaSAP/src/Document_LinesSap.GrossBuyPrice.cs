/*
 * Exposes one sales or purchase document line by passing each property straight through to the
 * wrapped document_lines COM object, with no conversion or validation in between. Only the setters
 * carry PostSharp detailed logging, so writes are traced and reads are not. TaxJurisdictions
 * differs: it builds a wrapper on first access, caches it in a field and registers it in
 * disposables, so later reads reuse the same instance.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;

    internal partial class Document_LinesSap : BaseCOMBridge, Document_Lines
    {
        #region BaseProperties

        public double GrossBuyPrice
        {
            get
            {
                return document_lines.GrossBuyPrice;
            }

            // The Log("detailed") aspect is placed on the setter alone, so only writes to this
            // line are logged.
            [Log("detailed")]
            set
            {
                document_lines.GrossBuyPrice = value;
            }
        }

        public int GrossBase
        {
            get
            {
                return document_lines.GrossBase;
            }

            [Log("detailed")]
            set
            {
                document_lines.GrossBase = value;
            }
        }

        public double GrossProfitTotalBasePrice
        {
            get
            {
                return document_lines.GrossProfitTotalBasePrice;
            }

            [Log("detailed")]
            set
            {
                document_lines.GrossProfitTotalBasePrice = value;
            }
        }

        public string ExLineNo
        {
            get
            {
                return document_lines.ExLineNo;
            }

            [Log("detailed")]
            set
            {
                document_lines.ExLineNo = value;
            }
        }

        public TaxJurisdictions TaxJurisdictions
        {
            get
            {
                // The null check creates the wrapper once; later reads return the cached instance
                // and add no further descriptor.
                if (taxjurisdictions == null)
                {
                    taxjurisdictions = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxJurisdictions>(document_lines.TaxJurisdictions, this);
                    // The descriptor holds the wrapper, a delegate that reads
                    // document_lines.TaxJurisdictions again when called, and the property name.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = taxjurisdictions,
                        GetOriginSAPValueMethod = () => document_lines.TaxJurisdictions,
                        NameProperty = "TaxJurisdictions"
                    });
                }
                return taxjurisdictions;
            }
        }

        /// <summary>
        /// The DateTime goes to and from the COM property unchanged, with no time zone or date-only
        /// conversion.
        /// </summary>
        public DateTime RequiredDate
        {
            get
            {
                return document_lines.RequiredDate;
            }

            [Log("detailed")]
            set
            {
                document_lines.RequiredDate = value;
            }
        }

        #endregion BaseProperties
    }
}
