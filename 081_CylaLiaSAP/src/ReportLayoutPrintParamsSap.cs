/*
 * Wraps one SAP Business One DI ReportLayoutPrintParams COM object behind the
 * CylaLia.BaseLayer.DI.ReportLayoutPrintParams interface. LayoutCode, DocEntry and the XML methods
 * forward to that object, while Token is kept only in the wrapper. FromXMLFile, FromXMLString and
 * ToXMLFile then pass the wrapped object and the method name to the base bridge's Execute.
 * DisposeImp releases the COM object and clears the field, and SetOriginalSapObject can swap in
 * another instance. Every forwarding member reads that same field, so it must hold an object when
 * they run.
 */
using System;

namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ReportLayoutPrintParams))]
    class ReportLayoutPrintParamsSap
        : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayoutPrintParams
    {
        /// <summary>
        /// The single wrapped COM instance; OriginalSapObject, GetOriginalSapObject,
        /// SetOriginalSapObject and DisposeImp all read or write this one field.
        /// </summary>
        private SAPbobsCOM.ReportLayoutPrintParams reportlayoutprintparams;

        #region --Original SAP object--
        public SAPbobsCOM.ReportLayoutPrintParams OriginalSapObject
        {
            get
            {
                return this.reportlayoutprintparams;
            }
            private set
            {
                this.reportlayoutprintparams = value;
            }
        } 
        #endregion
        #region Constructor and Destructors
        public ReportLayoutPrintParamsSap(SAPbobsCOM.ReportLayoutPrintParams __reportlayoutprintparams)
        {
            reportlayoutprintparams = __reportlayoutprintparams;
        } 
        #endregion

        #region --Properties and Method Calls--

        #region --Properties--
        /// <summary>
        /// Held in the wrapper only and never copied to the COM object.
        /// </summary>
        private string token;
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
        public string LayoutCode
        {
            get
            {
                return this.reportlayoutprintparams.LayoutCode;
            }
            set
            {
                this.reportlayoutprintparams.LayoutCode = value;
            }
        }

        public int DocEntry
        {
            get
            {
                return this.reportlayoutprintparams.DocEntry;
            }
            set
            {
                this.reportlayoutprintparams.DocEntry = value;
            }
        }


        #endregion

        #region --Methods--
        public void ToXMLFile(string bstrFileName)
        {
            this.reportlayoutprintparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so an exception from ToXMLFile skips it.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return this.reportlayoutprintparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return this.reportlayoutprintparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.reportlayoutprintparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.reportlayoutprintparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        #endregion

        #endregion

        #region --Overrides--

        #region --DisposeImp--
        public override void DisposeImp()
        {
            // The release goes through OriginalSapObject before the property is set to null, so it
            // still receives the live object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        } 
        #endregion
        #region --GetOriginalSapObject--
        public override object GetOriginalSapObject()
        {
            return this.reportlayoutprintparams;
        } 
        #endregion
        #region --SetOriginalSapObject--
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that cannot convert
            // to ReportLayoutPrintParams fails here rather than at compile time.
            this.reportlayoutprintparams = (dynamic)newObject;
        } 
        #endregion
        #endregion
    }
}
