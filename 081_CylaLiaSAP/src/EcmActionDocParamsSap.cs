/*
 * Wraps one SAPbobsCOM EcmActionDocParams COM object behind the EcmActionDocParams interface,
 * passing Protocol, SourceType, SourceObject and the XML import and export calls through to it.
 * Token is the only value kept in the wrapper itself. ToXMLFile, FromXMLFile and FromXMLString
 * call the base class Execute after the COM call, while ToXMLString and GetXMLSchema return the
 * COM result directly. DisposeImp releases the COM object and clears the field, so the forwarding
 * members need SetOriginalSapObject to supply a new object before they are used again.
 */
namespace CylaLia.SAP
{
    /// <summary>
    /// SAP represents SAPbobsCOM.EcmActionDocParams
    /// </summary>
    [global::CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EcmActionDocParams))]
    internal class EcmActionDocParamsSap : global::CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.EcmActionDocParams, global::System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// SAPbobsCOM.EcmActionDocParams.
        /// </summary>
        private SAPbobsCOM.EcmActionDocParams ecmactiondocparams;

        /// <summary>
        /// Original SAP COM object. Read-only.
        /// </summary>
        public global::SAPbobsCOM.EcmActionDocParams OriginalSapObject { get { return this.ecmactiondocparams; } private set { this.ecmactiondocparams = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="__ecmactiondocparams">Original COM object.</param>
        public EcmActionDocParamsSap(global::SAPbobsCOM.EcmActionDocParams __ecmactiondocparams)
        {
            // There is no null check here. A null argument shows up only when a member first
            // reaches the COM object, while Token still works.
            this.ecmactiondocparams = __ecmactiondocparams;
        }

        /// <summary>
        /// Token is never written to or read from the COM object, so it does not appear in
        /// ToXMLString output and FromXMLString does not replace it.
        /// </summary>
        private global::System.String token;

        public string Token
        {
           get
           {
              return (global::System.String)token;
           }

           set
           {
              token = value;
           }
        }

        public string Protocol
        {
           get
           {
              return (global::System.String)ecmactiondocparams.Protocol;
           }

           set
           {
              ecmactiondocparams.Protocol = value;
           }
        }

        public string SourceType
        {
           get
           {
              return (global::System.String)ecmactiondocparams.SourceType;
           }

           set
           {
              ecmactiondocparams.SourceType = value;
           }
        }

        public int SourceObject
        {
           get
           {
              return (global::System.Int32)ecmactiondocparams.SourceObject;
           }

           set
           {
              ecmactiondocparams.SourceObject = value;
           }
        }

        public void ToXMLFile(string bstrFileName)
        {
            ecmactiondocparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns. If ToXMLFile throws, Execute is
            // skipped.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result = (global::System.String)ecmactiondocparams.ToXMLString();

            return result;
        }

        public string GetXMLSchema()
        {
            string result = (global::System.String)ecmactiondocparams.GetXMLSchema();

            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            ecmactiondocparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            ecmactiondocparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }



        /// <summary>
        /// Performs a custom disposal. Disposes COM object, removing it from memory.
        /// </summary>
        public override void DisposeImp()
        {
            global::CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After the release, OriginalSapObject and GetOriginalSapObject return null instead of
            // the released object.
            this.OriginalSapObject = null;
        }
        /// <summary>
        /// Gets original SAP object.
        /// </summary>
        /// <returns>Original SAP object.</returns>
        public override object GetOriginalSapObject()
        {
            return ecmactiondocparams;
        }

        /// <summary>
        /// Sets original SAP object with a new one.
        /// </summary>
        /// <param name="newObject">New object.</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time. An object that is not an
            // EcmActionDocParams fails here with a binder exception rather than at compile time.
            ecmactiondocparams = (dynamic)newObject;
        }
    }
}
