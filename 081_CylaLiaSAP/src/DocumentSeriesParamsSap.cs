/*
 * Wraps a SAPbobsCOM.DocumentSeriesParams COM object. Its properties and XML methods forward
 * directly to that object. After each XML load and the file save, the wrapped object and the
 * method name are handed to the base class Execute. The Token value lives only in this wrapper.
 * Disposal releases the COM object and clears the reference, so any later member access fails.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DocumentSeriesParams))]    
    class DocumentSeriesParamsSap : BaseCom.BaseCOMBridge, DocumentSeriesParams
    {
        private SAPbobsCOM.DocumentSeriesParams documentseriesparams;
        /// <summary>
        /// Held only by this wrapper and never copied onto the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.DocumentSeriesParams OriginalSapObject
        {
            get { return documentseriesparams; }
            private set { documentseriesparams = value; }
        }

        public DocumentSeriesParamsSap(SAPbobsCOM.DocumentSeriesParams __documentseriesparams)
        {
            documentseriesparams = __documentseriesparams;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string DocumentSubType
        {
            get { return documentseriesparams.DocumentSubType; }
            set { documentseriesparams.DocumentSubType = value; }
        }

        public string Document
        {
            get { return documentseriesparams.Document; }
            set { documentseriesparams.Document = value; }
        }

        public int Series
        {
            get { return documentseriesparams.Series; }
            set { documentseriesparams.Series = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            documentseriesparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it.
            Execute(OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {
            // Unlike the loads and the file save, the two string-returning calls pass their result
            // straight back without calling Execute.
            return documentseriesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return documentseriesparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            documentseriesparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");

        }

        public void FromXMLString(string bstrXML)
        {
            documentseriesparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // With the field now null, the forwarding properties throw NullReferenceException and
            // GetOriginalSapObject returns null.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return documentseriesparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion through dynamic is checked at runtime, so an object of another type
            // throws RuntimeBinderException here.
            documentseriesparams = (dynamic)newObject;
        }
    }
}
