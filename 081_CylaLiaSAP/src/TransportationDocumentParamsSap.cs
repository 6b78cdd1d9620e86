/*
 * Adapts a SAPbobsCOM TransportationDocumentParams COM object to the project's interface of the
 * same name, forwarding the document number and the XML import and export calls to the wrapped
 * object. The wrapped object comes from the constructor or from SetOriginalSapObject, and
 * DisposeImp releases it and clears the reference.
 */
namespace CylaLia.SAP
{
    using System;

    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using NLog;

    using PostSharp.Patterns.Diagnostics;


    using SAPbobsCOM;
    using TransportationDocumentParams = SAPbobsCOM.TransportationDocumentParams;

    [Log]
    [Wraps(WrapperType = typeof(TransportationDocumentParams))]
    class TransportationDocumentParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TransportationDocumentParams
    {
        private TransportationDocumentParams transportationdocumentparams;
        /// <summary>
        /// Held only in this wrapper; it is never passed to the SAP object.
        /// </summary>
        private string token;

        public TransportationDocumentParams OriginalSapObject
		{
            get
            {
                return transportationdocumentparams;
            }
            private set
            {
                transportationdocumentparams = value;
            }
        }


            public TransportationDocumentParamsSap(TransportationDocumentParams __transportationdocumentparams)
        {
            transportationdocumentparams = __transportationdocumentparams;
        }
        public string Token { get => token; set => token = value; }

		/// <summary>
		/// Reads and writes go straight to the wrapped COM object, so nothing is cached here.
		/// </summary>
		public int TranspDocNumber { get => transportationdocumentparams.TranspDocNumber; set => transportationdocumentparams.TranspDocNumber = value; }

        public void ToXMLFile(string bstrFileName)
		{
			transportationdocumentparams.ToXMLFile(bstrFileName);
			 // Runs after the SAP call, with the method name as a string, so renaming the method
			 // changes what Execute receives.
			 Execute(OriginalSapObject, nameof(this.ToXMLFile));
		}

        /// <summary>
        /// Unlike the file and import methods, this and GetXMLSchema return the SAP result without
        /// calling Execute.
        /// </summary>
        public string ToXMLString()
		{
			return transportationdocumentparams.ToXMLString();
		}

        public string GetXMLSchema()
		{
			return transportationdocumentparams.GetXMLSchema();
		}

        public void FromXMLFile(string bstrFileName)
		{
			transportationdocumentparams.FromXMLFile(bstrFileName);
			 Execute(OriginalSapObject, nameof(this.FromXMLFile));
		}

        public void FromXMLString(string bstrXML)
		{
			transportationdocumentparams.FromXMLString(bstrXML);
			 Execute(OriginalSapObject, nameof(this.FromXMLString));
		}

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared after release so this wrapper no longer hands out the released COM object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return transportationdocumentparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if the object is not a SAPbobsCOM
            // TransportationDocumentParams.
            transportationdocumentparams = (TransportationDocumentParams)newObject;
        }
	}
}
