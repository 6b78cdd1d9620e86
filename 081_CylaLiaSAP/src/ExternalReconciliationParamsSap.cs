/*
 * Wraps a SAPbobsCOM ExternalReconciliationParams COM object behind the CylaLia interface of the
 * same name. The account code, the reconciliation number and the XML import and export calls are
 * all forwarded straight to the held COM object. That object comes from the constructor or from
 * SetOriginalSapObject, and DisposeImp releases it. After DisposeImp, any member that forwards to
 * the field will hit a null reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Reflection;

namespace CylaLia.SAP {
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExternalReconciliationParams))]
    [Log]
    internal class ExternalReconciliationParamsSap : BaseCOMBridge, ExternalReconciliationParams {
        private SAPbobsCOM.ExternalReconciliationParams externalreconciliationparams;
        public SAPbobsCOM.ExternalReconciliationParams OriginalSapObject {
            get => externalreconciliationparams;

            private set => externalreconciliationparams = value;
        }

        public ExternalReconciliationParamsSap(SAPbobsCOM.ExternalReconciliationParams __externalreconciliationparams) {
            externalreconciliationparams = __externalreconciliationparams;
        }

        /// <summary>
        /// This value is held only in the wrapper. Unlike the other properties, it is never read
        /// from or written to the COM object.
        /// </summary>
        private string token;

        public string Token {
            get {
                return token;
            }

            set {
                token = value;
            }
        }

        public string AccountCode {
            get {
                return externalreconciliationparams.AccountCode;
            }

            set {
                externalreconciliationparams.AccountCode = value;
            }
        }

        public int ReconciliationNo {
            get {
                return externalreconciliationparams.ReconciliationNo;
            }

            set {
                externalreconciliationparams.ReconciliationNo = value;
            }
        }

        public void ToXMLFile(string bstrFileName) {
            externalreconciliationparams.ToXMLFile(bstrFileName);
            // Execute gets the wrapped object and this method's name, here "ToXMLFile", after the
            // COM call returns. FromXMLFile and FromXMLString do the same, while ToXMLString and
            // GetXMLSchema do not call it.
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public string ToXMLString() {
            var returnObj = externalreconciliationparams.ToXMLString();
            return returnObj;
        }

        public string GetXMLSchema() {
            var returnObj = externalreconciliationparams.GetXMLSchema();
            return returnObj;
        }

        public void FromXMLFile(string bstrFileName) {
            externalreconciliationparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public void FromXMLString(string bstrXML) {
            externalreconciliationparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public override void DisposeImp() {
            // The COM reference is released before the field is cleared, because once the field is
            // null there is nothing left to pass in.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject((externalreconciliationparams));
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() {
            return externalreconciliationparams;
        }

        public override void SetOriginalSapObject(object newObject) {
            // The dynamic cast moves the conversion to run time. An object that is not an
            // ExternalReconciliationParams fails here, not at compile time.
            externalreconciliationparams = (dynamic)newObject;
        }
    }
}
