/*
 * Wraps one SAP DI API bank charges allocation code COM object behind the CylaLia
 * BankChargesAllocationCode interface. Code and Description read and write straight through to the
 * wrapped object, and the XML export, import and schema methods forward to it too. The file export
 * and the two XML imports also call the base Execute with the wrapped object and the operation's
 * name. DisposeImp releases the COM object, and the get and set accessors let the base class read
 * or swap the wrapped instance.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BankChargesAllocationCode))]
    class BankChargesAllocationCodeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BankChargesAllocationCode, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every property and method reads through this field, so it must stay non-null until
        /// disposal.
        /// </summary>
        SAPbobsCOM.BankChargesAllocationCode bankchargesallocationcode;
        public SAPbobsCOM.BankChargesAllocationCode OriginalSapObject
        {
            get { return bankchargesallocationcode; }
            private set { bankchargesallocationcode = value; }
        }
        public BankChargesAllocationCodeSap(SAPbobsCOM.BankChargesAllocationCode __bankchargesallocationcode)
        {
            bankchargesallocationcode = __bankchargesallocationcode;
        }

        string iso;
        /// <summary>
        /// Token is held only in this wrapper and is never passed to the SAP object.
        /// </summary>
        public string Token
        {
            get { return iso; }
            set { iso = value; }
        }
        public string Code
        {
            get
            {
                return bankchargesallocationcode.Code;
            }
            set
            {
                bankchargesallocationcode.Code = value;
            }
        }
        public string Description
        {
            get
            {
                return bankchargesallocationcode.Description;
            }
            set
            {
                bankchargesallocationcode.Description = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            bankchargesallocationcode.ToXMLFile(bstrFileName);
            // Execute runs after the SAP call succeeds; ToXMLString and GetXMLSchema return
            // directly without it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return bankchargesallocationcode.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return bankchargesallocationcode.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            bankchargesallocationcode.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            bankchargesallocationcode.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Once nulled, any later Code or Description access throws NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return bankchargesallocationcode;
        }
        public override void SetOriginalSapObject(object newObject)

        {
            // The dynamic cast converts at runtime, so an object of the wrong type throws here at
            // assignment.
            bankchargesallocationcode = (dynamic)newObject;
        }
    }
}
