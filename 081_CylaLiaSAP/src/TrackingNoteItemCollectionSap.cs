/*
 * Adapts an SAP Business One DI API TrackingNoteItemCollection COM object to the CylaLia
 * TrackingNoteItemCollection interface by forwarding each call to the held COM object. Item and
 * Add wrap the returned COM item with Wrapper.GetWrapper, passing this collection as parent. They
 * then record a descriptor in the inherited disposables list and pass the COM object to Execute.
 * DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using PostSharp.Patterns;
using PostSharp.Patterns.Diagnostics;
using PostSharp;
using Microsoft.CSharp;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.TrackingNoteItemCollection))]
    internal class TrackingNoteItemCollectionSap: CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TrackingNoteItemCollection,IBaseSap
    {
		#region Automatic properties		
		/// <summary>
		/// Every forwarding member reads this field, and DisposeImp sets it to null after releasing
		/// it.
		/// </summary>
		public SAPbobsCOM.TrackingNoteItemCollection OriginalSapObject { get; private set; }
		private string token;
		#endregion    

        #region Constructors
        public TrackingNoteItemCollectionSap(SAPbobsCOM.TrackingNoteItemCollection __trackingnoteitemcollection)
        {
            OriginalSapObject = __trackingnoteitemcollection;
        }
        #endregion Constructors   
	
        #region Properties
		public string Token
        {
            get { return token; }
            set { token = value; }
        }
		public Int32 Count
        {
            get { return OriginalSapObject.Count; }
        }
        #endregion Properties
        #region Methods
		 public CylaLia.BaseLayer.DI.TrackingNoteItem Item(Object vtIndex)
        {
		
            // vtIndex is passed unchanged to the COM Item call, and the wrapper is built with this
            // collection as its parent.
            var refValue = (CylaLia.BaseLayer.DI.TrackingNoteItem)(CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TrackingNoteItem>(OriginalSapObject.Item(vtIndex), this));
            // The descriptor pairs the wrapper with a delegate that calls Item again with the same
            // vtIndex, giving the base class a way to fetch the COM item anew. NameMethod records
            // which call produced it.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = refValue, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return refValue;
        }
		 public CylaLia.BaseLayer.DI.TrackingNoteItem Add()
        {
		
            var refValue = (CylaLia.BaseLayer.DI.TrackingNoteItem)(CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TrackingNoteItem>(OriginalSapObject.Add(), this));
            // The registration works as in Item, with the delegate repeating the Add call.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = refValue, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return refValue;
        }
		 public void ToXMLFile(System.String bstrFileName)
        {
		
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
		 public System.String ToXMLString()
        {
		
            // This method and GetXMLSchema return the COM result directly, without calling
            // Execute.
            return (OriginalSapObject.ToXMLString());
        }
		 public System.String GetXMLSchema()
        {
		
            return (OriginalSapObject.GetXMLSchema());
        }
		public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
        }
		public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a
            // TrackingNoteItemCollection.
            OriginalSapObject = (SAPbobsCOM.TrackingNoteItemCollection)newObject;
        }
        #endregion Methods

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration always throws, so iteration has to use Count and Item.
			throw new System.NotSupportedException();
		}
	}
}
