/*
 * Adapts an SAPbobsCOM EWBTransporterParams COM object to the
 * CylaLia.BaseLayer.DI.EWBTransporterParams interface by forwarding property access and XML import
 * and export to the object held in one field. That object is supplied at construction and can be
 * swapped through SetOriginalSapObject. DisposeImp releases it and nulls the field, so every
 * forwarding member fails after disposal. Token is the only state kept in the wrapper itself.
 */
using System;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EWBTransporterParams))]
    internal class EWBTransporterParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.EWBTransporterParams
    {
        /// <summary>
        /// The single wrapped object; OriginalSapObject, GetOriginalSapObject and every forwarding
        /// member read this same field.
        /// </summary>
        private SAPbobsCOM.EWBTransporterParams ewbtransporterparams;
        public SAPbobsCOM.EWBTransporterParams OriginalSapObject
        {
            get { return ewbtransporterparams; }
            private set { ewbtransporterparams = value; }
        }

        public EWBTransporterParamsSap(SAPbobsCOM.EWBTransporterParams __ewbtransporterparams)
        {
            ewbtransporterparams = __ewbtransporterparams;
        }

        /// <summary>
        /// Held only in the wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int AbsEntry
        {
            get { return ewbtransporterparams.AbsEntry; }
            set { ewbtransporterparams.AbsEntry = value; }
        }
        /// <summary>
        /// Only a getter is exposed, so the wrapper cannot set the transporter fields.
        /// </summary>
        public string TransporterCode
        {
            get { return ewbtransporterparams.TransporterCode; }
        }
        public string TransporterName
        {
            get { return ewbtransporterparams.TransporterName; }
        }
        public string TransporterID
        {
            get { return ewbtransporterparams.TransporterID; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.ewbtransporterparams.ToXMLFile(bstrFileName);
            // Runs only after the SAP call returns, so an exception from ToXMLFile skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and FromXML methods, no Execute call follows.
        /// </summary>
        public string ToXMLString()
        {
            return this.ewbtransporterparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.ewbtransporterparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.ewbtransporterparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.ewbtransporterparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            
            // The object is released before the field is cleared, because clearing first would
            // pass null to ReleaseCOMObject.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return ewbtransporterparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time: an incompatible object raises a
            // RuntimeBinderException here, while null is stored as is.
            ewbtransporterparams = (dynamic)newObject;
        }
    }
}
