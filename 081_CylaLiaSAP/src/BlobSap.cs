/*
 * Wraps an SAP DI API Blob COM object behind the SapBob.DI.Blob interface and passes content and
 * XML conversion calls straight to it. The blob field, OriginalSapObject and the
 * Get/SetOriginalSapObject overrides all share one reference, so replacing it changes the target
 * of every later call. Loads from XML and saves to file are each followed by base.Execute with the
 * method's name.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using Newtonsoft.Json;
using SAPbobsCOM;
using System;
using SapBob = CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    /// <summary>
    /// Represents Binary object passed as a XMLText object in and out of SAP DI API
    /// </summary>
    [Wraps(WrapperType = typeof(Blob))]
    class BlobSap : BaseCOMBridge, SapBob.DI.Blob
    {
        private Blob blob = null;
        /// <summary>
        /// Token is held only in this wrapper and is never passed to the Blob.
        /// </summary>
        private string token;
        public BlobSap(Blob __blob)
        {
            blob = __blob;
        }
        #region "IBlob Members"

        public override void DisposeImp()
        {
            // The COM object is released before the reference is nulled, because clearing it first
            // would leave nothing to release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }
        public string Content
        {
            get
            {
                return blob.Content;
            }
            set
            {
                blob.Content = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            blob.ToXMLFile(bstrFileName);
            // Execute runs after the Blob call and gets the same object and the method name.
            // ToXMLString and GetXMLSchema skip this step.
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return blob.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return blob.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            blob.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            blob.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion
        #region IBaseSap implementation

        public override object GetOriginalSapObject()
        {
            return blob;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that isn't a Blob fails here
            // rather than at compile time.
            blob = (dynamic)newObject;
        }

        public Blob OriginalSapObject
        {
            get { return blob; }
            private set { blob = value; }
        }
        #endregion
    }
}
