/*
 * Wraps an SAPbobsCOM BankChargesAllocationCodeParams COM object and forwards Code, Description
 * and the XML methods to it. After the COM call succeeds, the XML import and file-export methods
 * pass the wrapped object and the method name to the base class Execute; ToXMLString and
 * GetXMLSchema do not. Disposal releases the COM object and clears the shared field.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Log]
    [Wraps(WrapperType = typeof(SAPbobsCOM.BankChargesAllocationCodeParams))]
    internal class BankChargesAllocationCodeParamsSap : BaseCOMBridge, BankChargesAllocationCodeParams
    {
        private SAPbobsCOM.BankChargesAllocationCodeParams BankchargesallocationcodeparamsValue;
        /// <summary>
        /// Backs Token, which stays in this wrapper and is never passed to the COM object.
        /// </summary>
        private string IsmValue;

        /// <summary>
        /// Reads and writes the same field as GetOriginalSapObject and SetOriginalSapObject, so a
        /// swap through either is seen by all three.
        /// </summary>
        public SAPbobsCOM.BankChargesAllocationCodeParams OriginalSapObject
        {
            get => BankchargesallocationcodeparamsValue;
            private set => BankchargesallocationcodeparamsValue = value;
        }

        public BankChargesAllocationCodeParamsSap(SAPbobsCOM.BankChargesAllocationCodeParams __bankchargesallocationcodeparams)
        {
            BankchargesallocationcodeparamsValue = __bankchargesallocationcodeparams;
        }

        public string Token
        {
            get => IsmValue;
            set => IsmValue = value;
        }

        public string Code
        {
            get => BankchargesallocationcodeparamsValue.Code;
            set => BankchargesallocationcodeparamsValue.Code = value;
        }

        public string Description => BankchargesallocationcodeparamsValue.Description;

        public void ToXMLFile(string bstrFileName)
        {
            BankchargesallocationcodeparamsValue.ToXMLFile(bstrFileName);
            // If the COM call throws, Execute is skipped and the exception propagates.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return BankchargesallocationcodeparamsValue.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return BankchargesallocationcodeparamsValue.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            BankchargesallocationcodeparamsValue.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            BankchargesallocationcodeparamsValue.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// After this runs the field is null, so any forwarding member then throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject( OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return BankchargesallocationcodeparamsValue;
        }

        /// <summary>
        /// A null argument passes the cast, but an object of another type throws
        /// InvalidCastException.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => BankchargesallocationcodeparamsValue = (SAPbobsCOM.BankChargesAllocationCodeParams) newObject;
    }
}
