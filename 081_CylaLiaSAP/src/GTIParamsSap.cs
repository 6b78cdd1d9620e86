/*
 * Adapts a SAPbobsCOM GTIParams COM object to the CylaLia.BaseLayer.DI.GTIParams interface by
 * forwarding properties and XML calls to one wrapped instance. The constructor, OriginalSapObject
 * and the Get/SetOriginalSapObject overrides all share that one field, so replacing it redirects
 * every later call. Token lives only in this wrapper. DisposeImp releases the COM object and
 * clears the field.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.GTIParams))]
    [Log]
    internal class GTIParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GTIParams
    {
        /// <summary>
        /// Wrapped COM object; it is null after DisposeImp, so any forwarding member called
        /// afterwards throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.GTIParams gtiparams;

        public SAPbobsCOM.GTIParams OriginalSapObject
        {
            get => gtiparams;
            private set => gtiparams = value;
        }

        public GTIParamsSap(SAPbobsCOM.GTIParams __gtiparams)
        {
            gtiparams = __gtiparams;
        }

        /// <summary>
        /// Held locally and never copied into the wrapped object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }

        public string InboundFile
        {
            get { return gtiparams.InboundFile; }
            set
            {
                gtiparams.InboundFile = value;
            }
        }

        public int AbsEntry
        {
            get { return gtiparams.AbsEntry; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            gtiparams.ToXMLFile(bstrFileName);

            // Execute runs only after the wrapped call returns, and it receives that same object.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and string loaders, this call and GetXMLSchema are not followed by
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            var returnString = gtiparams.ToXMLString();

            return returnString;
        }

        public string GetXMLSchema()
        {
            var returnString = gtiparams.GetXMLSchema();

            return returnString;
        }

        public void FromXMLFile(string bstrFileName)
        {
            gtiparams.FromXMLFile(bstrFileName);

            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            gtiparams.FromXMLString(bstrXML);

            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return gtiparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of the wrong type
            // fails here rather than at compile time.
            gtiparams = (dynamic)newObject;
        }
    }
}
