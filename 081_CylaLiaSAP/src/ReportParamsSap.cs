/*
 * Adapts an SAPbobsCOM ReportParams COM object to the CylaLia ReportParams interface by forwarding
 * each property and XML method to the wrapped object. The three methods that write or load XML
 * then pass the wrapped object and their own method name to the inherited Execute, while the
 * string-returning methods do not. Token is the only value kept in the wrapper itself. DisposeImp
 * releases the COM object and clears the field, so forwarding calls made afterwards dereference
 * null.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;

    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(global::SAPbobsCOM.ReportParams))]
    internal class ReportParamsSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.ReportParams
    {
        private global::SAPbobsCOM.ReportParams reportparams;

        /// <summary>
        /// Held only in this wrapper and never copied to or read from the COM object.
        /// </summary>
        private string token;

        /// <summary>
        /// Reads and writes the same field as GetOriginalSapObject and SetOriginalSapObject, and
        /// DisposeImp uses the private setter to clear it.
        /// </summary>
        public global::SAPbobsCOM.ReportParams OriginalSapObject
        {
            get
            {
                return this.reportparams;
            }

            private set
            {
                this.reportparams = value;
            }
        }

        public ReportParamsSap(global::SAPbobsCOM.ReportParams __reportparams)
        {
            this.reportparams = __reportparams;
        }

        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }

        public string ReportCode
        {
            get
            {
                return this.reportparams.ReportCode;
            }

            set
            {
                this.reportparams.ReportCode = value;
            }
        }

        public int UserID
        {
            get
            {
                return this.reportparams.UserID;
            }

            set
            {
                this.reportparams.UserID = value;
            }
        }

        public string CardCode
        {
            get
            {
                return this.reportparams.CardCode;
            }

            set
            {
                this.reportparams.CardCode = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.reportparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, and the string names the call that just ran.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.reportparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.reportparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.reportparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.reportparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The release must come before the field is nulled, because afterwards the reference
            // can no longer be reached.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.reportparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object that is not a
            // ReportParams fails here rather than at compile time.
            this.reportparams = (dynamic)newObject;
        }
    }
}
