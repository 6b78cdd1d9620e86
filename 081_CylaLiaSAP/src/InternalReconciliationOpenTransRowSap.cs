/*
 * Wraps one SAPbobsCOM InternalReconciliationOpenTransRow COM object behind the CylaLia
 * InternalReconciliationOpenTransRow interface. Each property and method forwards to the wrapped
 * object held in one field, and enum values are converted in both directions through
 * Wrapper.ConvertEnum. The file-based and string-loading XML calls run the COM method first and
 * then pass the object and method name to the inherited Execute. DisposeImp releases the COM
 * object, so the wrapper must not be used afterwards.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationOpenTransRow))]
    internal class InternalReconciliationOpenTransRowSap : BaseCOMBridge, InternalReconciliationOpenTransRow
    {
        /// <summary>
        /// Every member reads and writes through this field; once DisposeImp nulls it, any further
        /// property or method call throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.InternalReconciliationOpenTransRow internalreconciliationopentransrow;

        public SAPbobsCOM.InternalReconciliationOpenTransRow OriginalSapObject { get { return internalreconciliationopentransrow; } private set { internalreconciliationopentransrow = value; } }

        public InternalReconciliationOpenTransRowSap(SAPbobsCOM.InternalReconciliationOpenTransRow __internalreconciliationopentransrow)
        {
            this.internalreconciliationopentransrow = __internalreconciliationopentransrow;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token; public string Token { get { return token; } set { token = value; } }
        /// <summary>
        /// The SAP enum is converted to the wrapper's BoYesNoEnum on read and back to the SAP type
        /// on write.
        /// </summary>
        public BoYesNoEnum Selected { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(internalreconciliationopentransrow.Selected); } set { internalreconciliationopentransrow.Selected = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        /// <summary>
        /// ShortName, SrcObjTyp, SrcObjAbs and CreditOrDebit have no setter, so callers can only
        /// read them.
        /// </summary>
        public string ShortName { get { return internalreconciliationopentransrow.ShortName; } }
        public int TransId { get { return internalreconciliationopentransrow.TransId; } set { internalreconciliationopentransrow.TransId = value; } }
        public int TransRowId { get { return internalreconciliationopentransrow.TransRowId; } set { internalreconciliationopentransrow.TransRowId = value; } }
        public string SrcObjTyp { get { return internalreconciliationopentransrow.SrcObjTyp; } }
        public int SrcObjAbs { get { return internalreconciliationopentransrow.SrcObjAbs; } }
        public CreditOrDebitEnum CreditOrDebit { get { return Wrapper.Wrapper.ConvertEnum<CreditOrDebitEnum>(internalreconciliationopentransrow.CreditOrDebit); } }
        public double ReconcileAmount { get { return internalreconciliationopentransrow.ReconcileAmount; } set { internalreconciliationopentransrow.ReconcileAmount = value; } }
        public double CashDiscount { get { return internalreconciliationopentransrow.CashDiscount; } set { internalreconciliationopentransrow.CashDiscount = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            internalreconciliationopentransrow.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns without throwing; ToXMLString and
            // GetXMLSchema make no Execute call.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var t = internalreconciliationopentransrow.ToXMLString();
            
            return t;
        }

        public string GetXMLSchema()
        {
            var t = internalreconciliationopentransrow.GetXMLSchema();
            
            return t;
        }

        public void FromXMLFile(string bstrFileName)
        {
            internalreconciliationopentransrow.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            internalreconciliationopentransrow.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, because the release call
            // still needs the reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
            var t = internalreconciliationopentransrow;
            
            return t;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // fails here rather than at compile time.
            this.internalreconciliationopentransrow = (dynamic)newObject;
        }
    }
}
