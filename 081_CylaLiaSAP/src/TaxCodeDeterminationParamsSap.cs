/*
 * Wraps an SAP Business One DI API TaxCodeDeterminationParams COM object behind the
 * TaxCodeDeterminationParams interface, forwarding DocEntry and the XML import and export calls to
 * the held object. FromXMLFile, FromXMLString and ToXMLFile call the base bridge's Execute after
 * the COM call, while ToXMLString and GetXMLSchema return the COM result directly.
 * SetOriginalSapObject replaces the held object, and DisposeImp releases it and clears the field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationParams))]
    internal class TaxCodeDeterminationParamsSap : BaseCom.BaseCOMBridge, TaxCodeDeterminationParams
    {
        private SAPbobsCOM.TaxCodeDeterminationParams taxcodedeterminationparams;
        /// <summary>
        /// Held only by this wrapper; no member passes it to the COM object.
        /// </summary>
        private string token;

        /// <summary>
        /// The new modifier hides the base member so callers get the typed COM object; the private
        /// setter is used by DisposeImp.
        /// </summary>
        public new SAPbobsCOM.TaxCodeDeterminationParams OriginalSapObject
        {
            get
            {
                return taxcodedeterminationparams;
            }
            private set
            {
                taxcodedeterminationparams = value;
            }
        }

        public TaxCodeDeterminationParamsSap(SAPbobsCOM.TaxCodeDeterminationParams __taxcodedeterminationparams)
        {
            taxcodedeterminationparams = __taxcodedeterminationparams;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int DocEntry
        {
            get { return taxcodedeterminationparams.DocEntry; }
            set { taxcodedeterminationparams.DocEntry = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxcodedeterminationparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return taxcodedeterminationparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return taxcodedeterminationparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            taxcodedeterminationparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            taxcodedeterminationparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Every forwarding member dereferences the field, so any call after disposal throws
            // NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxcodedeterminationparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object that does not convert to the COM
            // interface throws RuntimeBinderException here.
            taxcodedeterminationparams = (dynamic)newObject;
        }
    }
}
