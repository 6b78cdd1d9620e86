/*
 * Wraps a SAPbobsCOM.TaxInvoice_OperationCodes COM object behind the CylaLia DI interface, passing
 * every property read and write straight to the held object. SetCurrentLine and Add call the COM
 * method first, then report the wrapped object and the method name to the base class Execute. The
 * held object can be read and replaced through the base-class overrides.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxInvoice_OperationCodes))]
    internal class TaxInvoice_OperationCodesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxInvoice_OperationCodes, IBaseSap
    {
        private SAPbobsCOM.TaxInvoice_OperationCodes taxinvoice_operationcodes;
        /// <summary>
        /// Exposes the same field that GetOriginalSapObject returns and SetOriginalSapObject
        /// replaces.
        /// </summary>
        public SAPbobsCOM.TaxInvoice_OperationCodes OriginalSapObject { get => taxinvoice_operationcodes; private set => taxinvoice_operationcodes = value; }


        public TaxInvoice_OperationCodesSap(SAPbobsCOM.TaxInvoice_OperationCodes __taxinvoice_operationcodes)
        {
            taxinvoice_operationcodes = __taxinvoice_operationcodes;
        }
        string token;
        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public string Token { get => token; set => token = value; }

        public int BaseEntry
        {
            get
            {
                return taxinvoice_operationcodes.BaseEntry;
            }
        }

        public int LineNum
        {
            get
            {
                return taxinvoice_operationcodes.LineNum;
            }
            set
            {
                taxinvoice_operationcodes.LineNum = value;
            }
        }

        public int OpCode
        {
            get
            {
                return taxinvoice_operationcodes.OpCode;
            }
            set
            {
                taxinvoice_operationcodes.OpCode = value;
            }
        }

        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            // Built on first access and then cached. The descriptor added to disposables holds the
            // wrapper, a delegate that reads the COM UserFields again, and the property name.
            get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper(taxinvoice_operationcodes.UserFields, this); disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => taxinvoice_operationcodes.UserFields, NameProperty = "UserFields" }); }; return userfields; }
        }

        public int Count
        {
            get
            {
                return taxinvoice_operationcodes.Count;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            taxinvoice_operationcodes.SetCurrentLine(LineNum);
            // Runs only after the COM call returns, so a COM exception skips it.
            Execute(OriginalSapObject, "SetCurrentLine");

        }
        public void Add()
        {
            taxinvoice_operationcodes.Add();
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            // Clears the reference after release. The cached UserFields wrapper is not released
            // here.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxinvoice_operationcodes;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because the cast goes through dynamic, an object of the wrong type fails at runtime
            // on assignment rather than at compile time.
            taxinvoice_operationcodes = (dynamic)newObject;
        }
    }
}
