/*
 * Adapts a SAP Business One DI API ValueMappingParams COM object to the CylaLia ValueMappingParams
 * interface by forwarding to the wrapped instance. The instance comes from the constructor and can
 * be replaced through SetOriginalSapObject. AbsEntry and the XML methods pass straight through,
 * while Token lives only in this wrapper. The XML file and string loaders and the file writer then
 * call the base bridge's Execute with the operation name.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ValueMappingParams))]
    class ValueMappingParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ValueMappingParams
    {
        private SAPbobsCOM.ValueMappingParams valuemappingparams;
        public SAPbobsCOM.ValueMappingParams OriginalSapObject { get => valuemappingparams; private set => valuemappingparams = value; }

        public ValueMappingParamsSap(SAPbobsCOM.ValueMappingParams __valuemappingparams)
        {
            valuemappingparams = __valuemappingparams;
        }

        string token;
        public string Token { get => token; set => token = value; }
        public int AbsEntry { get => valuemappingparams.AbsEntry; set => valuemappingparams.AbsEntry = value; }


        public void ToXMLFile(string bstrFileName)
        {
            valuemappingparams.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns; ToXMLString and GetXMLSchema skip this
            // step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return valuemappingparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return valuemappingparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            valuemappingparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            valuemappingparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM reference is released first, then nulled through the property, which writes
            // the same backing field.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return valuemappingparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object of another type fails
            // here on assignment.
            valuemappingparams = (dynamic)newObject;
        }
    }
}
