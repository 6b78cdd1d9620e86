/*
 * Adapts an SAP Business One DI API TransactionCode COM object to the BaseLayer.DI.TransactionCode
 * interface by passing its members through to the wrapped object. Code and Description read and
 * write the COM object directly. The file-based and string-based XML import calls and the file
 * export call are also passed through, and each is followed by an Execute call on the base bridge.
 * DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TransactionCode))]
    internal class TransactionCodeSap : BaseCOMBridge, BaseLayer.DI.TransactionCode
    {
        /// <summary>
        /// Single backing store for the wrapped object, shared by OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.TransactionCode transactioncode;

        public SAPbobsCOM.TransactionCode OriginalSapObject
        {
            get => this.transactioncode;
            private set => this.transactioncode = value;
        }

        public TransactionCodeSap(SAPbobsCOM.TransactionCode __transactioncode)
        {
            this.transactioncode = __transactioncode;
        }

        /// <summary>
        /// Kept only in this wrapper's own field; it is never passed to the COM object.
        /// </summary>
        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }

        public string Code
        {
            get
            {
                return this.transactioncode.Code;
            }

            set
            {
                this.transactioncode.Code = value;
            }
        }

        public string Description
        {
            get
            {
                return this.transactioncode.Description;
            }

            set
            {
                this.transactioncode.Description = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.transactioncode.ToXMLFile(bstrFileName);
            // Execute runs after the COM call returns and receives the method name. ToXMLString
            // and GetXMLSchema return without this step.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.transactioncode.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.transactioncode.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.transactioncode.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.transactioncode.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Cleared after release, so any later member access fails on a null reference instead
            // of reaching a released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.transactioncode;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object that isn't a
            // TransactionCode throws here.
            this.transactioncode = (dynamic)newObject;
        }

        private string token;
    }
}
