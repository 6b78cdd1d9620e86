/*
 * Presents a SAP Business One withholding-tax code parameter COM object through the CylaLia
 * WTDCodeParams interface, with almost every member reading from or writing to the single wrapped
 * object held in wtdcodeparams. The constructor receives that object, SetOriginalSapObject can
 * swap it later, and DisposeImp releases it. The file-based XML calls and FromXMLString are each
 * followed by the base class Execute on the same object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(WTDCodeParams))]
    class WTDCodeParamsSap: BaseCOMBridge,
                 CylaLia.BaseLayer.DI.WTDCodeParams
    {
        /// <summary>
        /// Every forwarding member reads this field, and DisposeImp sets it to null, so members
        /// must not be used after disposal.
        /// </summary>
        private SAPbobsCOM.WTDCodeParams wtdcodeparams;


        public SAPbobsCOM.WTDCodeParams OriginalSapObject
        {
            get
            {
                return this.wtdcodeparams;
            }

            private set { this.wtdcodeparams = value; }
        }

        public WTDCodeParamsSap(SAPbobsCOM.WTDCodeParams __wtdcodeparams)
        {
            this.wtdcodeparams = __wtdcodeparams;
        }


        #region WTDCodeParams Members

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the SAP object, so it keeps its
        /// value when SetOriginalSapObject swaps the wrapped object.
        /// </summary>
        private string token;


        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public int AbsEntry
        {
            get
            {
                return this.wtdcodeparams.AbsEntry;
            }
            set
            {
                this.wtdcodeparams.AbsEntry = value;
            }
        }

        public string WTaxCode
        {
            get
            {
                return this.wtdcodeparams.WTaxCode;
            }
            set
            {
                this.wtdcodeparams.WTaxCode = value;
            }
        }

        /// <summary>
        /// No setter is provided, so the name can only be read from the SAP object.
        /// </summary>
        public string WTaxName
        {
            get
            {
                return this.wtdcodeparams.WTaxName;
            }
        }

        #endregion
        #region WTDCodeParams Members


        public void ToXMLFile(string bstrFileName)
        {
            this.wtdcodeparams.ToXMLFile(bstrFileName);
            // Execute runs once the SAP call has returned, receiving the same object and the
            // operation name; ToXMLString and GetXMLSchema skip this step.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.wtdcodeparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.wtdcodeparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.wtdcodeparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.wtdcodeparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        #endregion
        #region IDisposable Members

        public override void DisposeImp()
        {
            // The object is released through the getter before the field is cleared, so the
            // release receives the live object rather than null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);

            this.OriginalSapObject = null;

        }

        #endregion
        public override object GetOriginalSapObject()
        {
            return this.wtdcodeparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object that cannot convert
            // to SAPbobsCOM.WTDCodeParams raises RuntimeBinderException here instead of failing at
            // compile time.
            this.wtdcodeparams = (dynamic)newObject;
        }
    }
}
