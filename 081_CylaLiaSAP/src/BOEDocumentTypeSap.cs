/*
 * Wraps a SAPbobsCOM BOEDocumentType COM object behind the BOEDocumentType interface, and forwards
 * its document fields and XML calls to that object. The object comes from the constructor or from
 * SetOriginalSapObject, and DisposeImp releases it, so the other members need it to be set. Only
 * Token is stored in the wrapper itself.
 */
using CylaLia.BaseLayer.DI;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    /// <summary>
    /// Class: BOEDocumentType implementation.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BOEDocumentType))]
    internal  class BOEDocumentTypeSap : BaseCom.BaseCOMBridge, BOEDocumentType, IBaseSap
    {
        private SAPbobsCOM.BOEDocumentType boedocumenttype;
        public SAPbobsCOM.BOEDocumentType OriginalSapObject { get => boedocumenttype; private set => boedocumenttype=value; }

        public BOEDocumentTypeSap(SAPbobsCOM.BOEDocumentType __boedocumenttype)
        {
            boedocumenttype = __boedocumenttype;
        }

        /// <summary>
        /// Kept only here and never passed to the COM object.
        /// </summary>
        private String token;
        public String Token
        { 
				get { return token; }
				set { token=value; } }

        /// <summary>
        /// Read-only, because no setter forwards a value to the entry number.
        /// </summary>
        public int DocEntry
        { get { return boedocumenttype.DocEntry; }  }

        public String DocType
        { 
				get { return boedocumenttype.DocType; }
				set { boedocumenttype.DocType=value; } }

        public String DocDescription
        { 
				get { return boedocumenttype.DocDescription; }
				set { boedocumenttype.DocDescription=value; } }


        public void ToXMLFile(String bstrFileName)
        {
            boedocumenttype.ToXMLFile( bstrFileName);
            // Runs after the COM call returns and gets the object and the method name; ToXMLString
            // and GetXMLSchema skip this step.
            Execute(this.OriginalSapObject,"ToXMLFile");
        }
        public String ToXMLString()
        {
            return boedocumenttype.ToXMLString();
        }
        public String GetXMLSchema()
        {
            return boedocumenttype.GetXMLSchema();
        }
        public void FromXMLFile(String bstrFileName)
        {
            boedocumenttype.FromXMLFile( bstrFileName);
            Execute(this.OriginalSapObject,"FromXMLFile");
        }
        public void FromXMLString(String bstrXML)
        {
            boedocumenttype.FromXMLString( bstrXML);
            Execute(this.OriginalSapObject,"FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clearing the field makes later member calls throw NullReferenceException until
            // SetOriginalSapObject supplies another object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            return boedocumenttype;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type fails
            // here.
            this.boedocumenttype = (dynamic)newObject; 
        }
    } //BOEDocumentType implementation.
} //eof: BOEDocumentType
