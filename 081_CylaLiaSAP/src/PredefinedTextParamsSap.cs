/*
 * Wraps an SAPbobsCOM PredefinedTextParams COM object behind the PredefinedTextParams interface
 * and forwards Numerator, TextCode and the XML methods to it. A single field holds the wrapped
 * object, read both directly and through OriginalSapObject, so a swap made with
 * SetOriginalSapObject redirects every later call. Once DisposeImp has run, the field is null and
 * any forwarding member throws.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PredefinedTextParams))]
    internal class PredefinedTextParamsSap : BaseCOMBridge, PredefinedTextParams
    {
        private SAPbobsCOM.PredefinedTextParams predefinedtextparams;

        public SAPbobsCOM.PredefinedTextParams OriginalSapObject
        {
            get => predefinedtextparams;
            private set => predefinedtextparams = value;
        }

        public PredefinedTextParamsSap(SAPbobsCOM.PredefinedTextParams __predefinedtextparams)
        {
            predefinedtextparams = __predefinedtextparams;
        }

        #region Properties

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field makes later calls fail with a null reference instead of reaching
            // the object already passed to ReleaseCOMObject.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return predefinedtextparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object of another type fails here
            // rather than at compile time.
            predefinedtextparams = (dynamic)newObject;
        }

        /// <summary>
        /// Token is stored only in this wrapper and never reaches the SAP object.
        /// </summary>
        public string Token { get; set; }

        public int Numerator
        {
            get => predefinedtextparams.Numerator;
            set => predefinedtextparams.Numerator = value;
        }

        public string TextCode => predefinedtextparams.TextCode;

        #endregion Properties

        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            predefinedtextparams.ToXMLFile(bstrFileName);
            // Execute receives the wrapped object and the method name after the COM call has
            // returned; ToXMLString and GetXMLSchema make no such call.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return predefinedtextparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return predefinedtextparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            predefinedtextparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            predefinedtextparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion Methods
    }
}
