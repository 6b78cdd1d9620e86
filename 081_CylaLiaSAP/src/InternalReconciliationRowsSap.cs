/*
 * Wraps an SAP Business One DI InternalReconciliationRows COM collection behind the BaseLayer.DI
 * interface, forwarding each call to the held COM object. Item and Add wrap the row they return
 * with this object as parent. They then record that wrapper for disposal and call Execute with the
 * member name, as ToXMLFile and Remove also do. DisposeImp releases the COM collection.
 */
using System;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationRows))]
    class InternalReconciliationRowsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.InternalReconciliationRows
    {
        /// <summary>
        /// The underlying COM collection that every member forwards to; it is null after
        /// DisposeImp, so later calls on this wrapper fail.
        /// </summary>
        private SAPbobsCOM.InternalReconciliationRows internalreconciliationrows;
        public SAPbobsCOM.InternalReconciliationRows OriginalSapObject
        {
            get { return internalreconciliationrows; }
            private set { this.internalreconciliationrows = value; }
        }
    
		public InternalReconciliationRowsSap(SAPbobsCOM.InternalReconciliationRows __internalreconciliationrows)
        {
            this.internalreconciliationrows = __internalreconciliationrows;
        }
    
		/// <summary>
		/// Only stored and returned here; nothing in this class sends it to SAP.
		/// </summary>
		private string token;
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
    
		public int Count
        {
            get
            {
            	return internalreconciliationrows.Count;
            }
        }
    
		public BaseLayer.DI.InternalReconciliationRow Item(object vtIndex)
        {
            // The row is wrapped first with this object as parent, then recorded with a delegate
            // that repeats the same Item call for the same index, under the name "Item".
            object newObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InternalReconciliationRow>(internalreconciliationrows.Item(vtIndex), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = newObject, GetOriginSAPValueMethod = new Func<object>(() => internalreconciliationrows.Item(vtIndex)), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return (BaseLayer.DI.InternalReconciliationRow) newObject;
        }


        public BaseLayer.DI.InternalReconciliationRow Add()
        {
            // Same pattern as Item, but the recorded delegate repeats the Add call itself.
            object newObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InternalReconciliationRow>(internalreconciliationrows.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = newObject, GetOriginSAPValueMethod = new Func<object>(() => internalreconciliationrows.Add()), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return (BaseLayer.DI.InternalReconciliationRow) newObject;
        }
    
		public void ToXMLFile(string bstrFileName)
        {
            internalreconciliationrows.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
    
		/// <summary>
		/// Unlike ToXMLFile, this and GetXMLSchema return directly without calling Execute.
		/// </summary>
		public string ToXMLString()
        {
            return internalreconciliationrows.ToXMLString();
        }
    
		public string GetXMLSchema()
        {
            return internalreconciliationrows.GetXMLSchema();
        }
    
		public void Remove(object vtIndex)
        {
            internalreconciliationrows.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
    
		public override void DisposeImp()
        {
            // Frees the COM reference, then clears the field so the released object cannot be
            // reached again.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
    
		public override object GetOriginalSapObject()
        {
            return internalreconciliationrows;
        }
    
		public override void SetOriginalSapObject(object newObject)
        {
            // Throws InvalidCastException if the replacement is not an InternalReconciliationRows
            // object.
            internalreconciliationrows= (SAPbobsCOM.InternalReconciliationRows)newObject;
        }

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration is unsupported; iterate with Count and Item instead.
			throw new System.NotSupportedException();
		}
    }
}
