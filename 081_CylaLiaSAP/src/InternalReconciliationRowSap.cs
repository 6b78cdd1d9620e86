/*
 * Presents a COM internal reconciliation row through the BaseLayer InternalReconciliationRow
 * interface. Read-only properties forward to the wrapped object, and CreditOrDebit is converted to
 * the BaseLayer enum. The XML load and file-save calls are forwarded and then passed to Execute.
 * One field holds the wrapped object, and OriginalSapObject, GetOriginalSapObject and
 * SetOriginalSapObject all read or replace it. DisposeImp releases the object and nulls the field,
 * so forwarding members would then throw.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationRow))]
    internal class InternalReconciliationRowSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InternalReconciliationRow, IBaseSap
    {
		private SAPbobsCOM.InternalReconciliationRow internalreconciliationrow;
		/// <summary>
		/// Backs Token; it lives only on this wrapper and is never sent to the COM object.
		/// </summary>
		private string ncc;
		public SAPbobsCOM.InternalReconciliationRow OriginalSapObject
        {
            get
            {
                return this.internalreconciliationrow;
            }
            private set { this.internalreconciliationrow = value; }
        }
		public InternalReconciliationRowSap(SAPbobsCOM.InternalReconciliationRow __internalreconciliationrow)
        {
            this.internalreconciliationrow = __internalreconciliationrow;
        }
		public string Token
        {
			get { return ncc; }
			set { ncc = value; }
		}
		public int LineSeq
        {
            get
			{
				return internalreconciliationrow.LineSeq;
			}
        }
		public string ShortName
        {
            get
			{
				return internalreconciliationrow.ShortName;
			}
        }
		public int TransId
        {
            get
			{
				return internalreconciliationrow.TransId;
			}
        }
		public int TransRowId
        {
            get
			{
				return internalreconciliationrow.TransRowId;
			}
        }
		public string SrcObjTyp
        {
            get
			{
				return internalreconciliationrow.SrcObjTyp;
			}
        }
		public int SrcObjAbs
        {
            get
			{
				return internalreconciliationrow.SrcObjAbs;
			}
        }
		public CreditOrDebitEnum CreditOrDebit
        {
            get
			{
				// Converts the COM enum value into the BaseLayer CreditOrDebitEnum through the
				// shared wrapper helper.
				return Wrapper.Wrapper.ConvertEnum<CreditOrDebitEnum>(internalreconciliationrow.CreditOrDebit);
			}
        }
		public double ReconcileAmount
        {
            get
			{
				return internalreconciliationrow.ReconcileAmount;
			}
        }
		public double CashDiscount
        {
            get
			{
				return internalreconciliationrow.CashDiscount;
			}
        }
		public void ToXMLFile(string bstrFileName)
        {
			internalreconciliationrow.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, and receives the wrapped object with
            // the method name.
            Execute(this.OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
        {
			return internalreconciliationrow.ToXMLString();
		}
		public string GetXMLSchema()
        {
			return internalreconciliationrow.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
        {
			internalreconciliationrow.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
        {
			internalreconciliationrow.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
		}
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the field makes GetOriginalSapObject return null instead of a released COM
            // reference.
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.internalreconciliationrow ;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object of another type
            // fails when it is assigned, not when it is passed in.
            this.internalreconciliationrow = (dynamic)newObject;
        }
    }
}
