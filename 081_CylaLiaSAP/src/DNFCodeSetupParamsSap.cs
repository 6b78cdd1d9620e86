/*
 * Wraps an SAP DI API DNFCodeSetupParams COM object behind the CylaLia interface. Properties and
 * XML methods forward straight to the wrapped object held in one field. The XML file and import
 * calls then pass that object and the method name to the base class's Execute. DisposeImp releases
 * the COM object and clears the field, so the wrapper should not be used afterwards.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.DNFCodeSetupParams))]
    class DNFCodeSetupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DNFCodeSetupParams
    {

        /// <summary>
        /// The wrapped COM object. The constructor sets it, SetOriginalSapObject replaces it, and
        /// DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.DNFCodeSetupParams dnfcodesetupparams = null;

        public SAPbobsCOM.DNFCodeSetupParams OriginalSapObject
        {
            get
            {
                return this.dnfcodesetupparams;
            }
            // Private, so only this class can clear or replace the wrapped object through the
            // property.
            private set
            {
                this.dnfcodesetupparams = value;
            }
        }

        public DNFCodeSetupParamsSap(SAPbobsCOM.DNFCodeSetupParams __dnfcodesetupparams)
        {
            this.dnfcodesetupparams = __dnfcodesetupparams;
        }

        /// <summary>
        /// Only AbsEntry can be written; NCMCode and DNFCode are read-only views of the COM values.
        /// </summary>
        public int AbsEntry { get { return dnfcodesetupparams.AbsEntry; } set { dnfcodesetupparams.AbsEntry = value; } }
        public int NCMCode { get { return dnfcodesetupparams.NCMCode; } }
        public string DNFCode { get { return dnfcodesetupparams.DNFCode; } }

        public void ToXMLFile(string bstrFileName)
        {
            this.dnfcodesetupparams.ToXMLFile(bstrFileName);
            // Execute runs after the COM call has finished. ToXMLString and GetXMLSchema skip this
            // step.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result;
            result = this.dnfcodesetupparams.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result;
            result = this.dnfcodesetupparams.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.dnfcodesetupparams.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.dnfcodesetupparams.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// The token is stored only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token = null;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public override void DisposeImp()
        {
            SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the field drops the wrapper's reference to the released object.
            this.OriginalSapObject = null;
        }

        /// <returns>System.Object</returns>
        public override object GetOriginalSapObject()
        {
            object result;
            result = this.dnfcodesetupparams;
            return result;
        }

        /// <summary>
        /// Sets the virtual object object of the SBO
        /// </summary>
        /// <param name="newObject">New Object.</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // A null argument casts without error. An object of any other type throws
            // InvalidCastException.
            this.dnfcodesetupparams = ((SAPbobsCOM.DNFCodeSetupParams)(newObject));
        }
    }
}
