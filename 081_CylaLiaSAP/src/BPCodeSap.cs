/*
 * Wraps a SAP Business One BPCode COM object so the rest of the program can use it through the
 * CylaLia BPCode interface. Every data property reads and writes straight through to the wrapped
 * object, so there is no local copy to keep in sync. Token is the only value stored in the wrapper
 * itself. After importing or exporting XML through a file or string, the wrapper also calls the
 * base class Execute with the object and the method name. DisposeImp releases the COM object, so
 * the wrapper must not be used after disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(BPCode))]
    [Log]
    internal class BPCodeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BPCode
    {
        /// <summary>
        /// The wrapped COM object; GetOriginalSapObject and SetOriginalSapObject expose and replace
        /// it.
        /// </summary>
        private SAPbobsCOM.BPCode bpcode;
        /// <summary>
        /// Backing field for Token; it is never passed to the COM object.
        /// </summary>
        private string token;

        public BPCode OriginalSapObject
        {
            get { return bpcode; }
            private set { bpcode = value; }
        }

        public BPCodeSap(BPCode __bpcode)
        {
            bpcode = __bpcode;
        }

        #region IBPCode Members

        /// <summary>
        /// Held only in this wrapper, so it is not included in ToXMLString or ToXMLFile output.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        
        }

        public string Code
        {
            get { return this.bpcode.Code; }
            set { this.bpcode.Code = value; }
        }

        public System.DateTime DueDate
        {
            get { return this.bpcode.DueDate; }
            set { this.bpcode.DueDate = value; }
        }

        public double Debit
        {
            get { return this.bpcode.Debit; }
            set { this.bpcode.Debit = value; }
        }

        public double Credit
        {
            get { return this.bpcode.Credit; }
            set { this.bpcode.Credit = value; }
        }

        public double SystemDebit
        {
            get { return this.bpcode.SystemDebit; }
            set { this.bpcode.SystemDebit = value; }
        }

        public double SystemCredit
        {
            get { return this.bpcode.SystemCredit; }
            set { this.bpcode.SystemCredit = value; }
        }

        public double ForeignDebit
        {
            get { return this.bpcode.ForeignDebit; }
            set { this.bpcode.ForeignDebit = value; }
        }

        public double ForeignCredit
        {
            get { return this.bpcode.ForeignCredit; }
            set { this.bpcode.ForeignCredit = value; }
        }

        public string ForeignCurrency
        {
            get { return this.bpcode.ForeignCurrency; }
            set { this.bpcode.ForeignCurrency = value; }
        }

        public string BpCtrlAcct
        {
            get { return this.bpcode.BpCtrlAcct; }
            set { this.bpcode.BpCtrlAcct = value; }
        }

        /// <summary>
        /// The SAP call runs first, and Execute is called with the method name only after it
        /// returns.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            this.bpcode.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and FromXML calls, ToXMLString and GetXMLSchema return the SAP result
        /// without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return this.bpcode.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.bpcode.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.bpcode.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.bpcode.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        /// <summary>
        /// After the release the field is set to null, so any later property access throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.bpcode;
        }

        public override void SetOriginalSapObject(
            object newObject)
        {
            // The dynamic cast is resolved at runtime, so a wrong object type fails here rather
            // than at compile time.
            this.bpcode = (BPCode) (dynamic) newObject;
        }
    }
}
