/*
 * Adapts an SAP Business One DI API RelatedDocument COM object to the
 * CylaLia.BaseLayer.DI.RelatedDocument interface by forwarding properties and XML methods to the
 * object held in OriginalSapObject. DocType values are translated between the two enum types
 * through Wrapper.ConvertEnum in both directions. The XML import methods and ToXMLFile call the
 * COM method first, then pass the object and method name to the base class Execute. The wrapped
 * object comes from the constructor or SetOriginalSapObject, and DisposeImp releases and clears
 * it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.RelatedDocument))]
    class RelatedDocumentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RelatedDocument
    {

        [Log]
        public SAPbobsCOM.RelatedDocument OriginalSapObject { get; private set; }

        [Log()]

        public RelatedDocumentSap(SAPbobsCOM.RelatedDocument __relateddocument)
        {

            this.OriginalSapObject = __relateddocument;

        }
        /// <summary>
        /// Backing field for Token, kept only in this wrapper and never passed to the COM object.
        /// </summary>
        string token;
        public string Token

        {
            get
            {
                return token;
            }
            [Log()]
            set
            {
                token = value;
            }
        }
        public CylaLia.BaseLayer.DI.RelatedDocumentTypeEnum DocType

        {
            get
            {
                // The COM enum is boxed so the generic ConvertEnum can map it onto the CylaLia
                // enum type.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.RelatedDocumentTypeEnum>((object)OriginalSapObject.DocType);
            }
            [Log()]
            set
            {
                OriginalSapObject.DocType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RelatedDocumentTypeEnum>((object)value);
            }
        }
        public int AbsEntry

        {
            get
            {
                return OriginalSapObject.AbsEntry;
            }
            [Log()]
            set
            {
                OriginalSapObject.AbsEntry = value;
            }
        }
        public string UUID

        {
            get
            {
                // Read-only here because the interface exposes no setter for UUID.
                return OriginalSapObject.UUID;
            }
        }
        [Log()]
        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            // Runs after the COM call, so Execute sees the object in its post-call state.
            Execute(OriginalSapObject, "ToXMLFile");


        }
        [Log()]
        public string ToXMLString()
        {
            return OriginalSapObject.ToXMLString();
        }
        [Log()]
        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }
        [Log()]
        public void FromXMLFile(string bstrFileName)
        {
            OriginalSapObject.FromXMLFile(bstrFileName); 
            Execute(OriginalSapObject, "FromXMLFile");

            }
        [Log()]
        public void FromXMLString(string bstrXML)
        {
            OriginalSapObject.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");

        }
        [Log()]
        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so the object is still
            // reachable for the release call.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log()]
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        [Log()]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to runtime, so an argument that is not a
            // SAPbobsCOM.RelatedDocument throws here rather than at compile time.
            this.OriginalSapObject = (dynamic)newObject;
        }

    }
}
