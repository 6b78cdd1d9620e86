/*
 * Adapts an SAPbobsCOM TrackingNoteParamsCollection to the CylaLia DI TrackingNoteParamsCollection
 * interface by forwarding each member to the held COM object. Item and Add wrap the returned COM
 * element through Wrapper.GetWrapper with this object as parent. They record the wrapper in the
 * base class's disposables list and pass the method name to Execute. DisposeImp releases the COM
 * object and clears the reference, and SetOriginalSapObject replaces it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;


namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TrackingNoteParamsCollection))]
    class TrackingNoteParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TrackingNoteParamsCollection
    {
        public SAPbobsCOM.TrackingNoteParamsCollection OriginalSapObject 
        { 
            get 
            { 
                return trackingnoteparamscollection; 
            } 
            private set 
            { 
                trackingnoteparamscollection = value; 
            } 
        } 
          

        private SAPbobsCOM.TrackingNoteParamsCollection trackingnoteparamscollection;
        public TrackingNoteParamsCollectionSap(SAPbobsCOM.TrackingNoteParamsCollection __trackingnoteparamscollection): base() 
        {
            trackingnoteparamscollection = __trackingnoteparamscollection;
        } 
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

		        public int Count
        {
            get { return trackingnoteparamscollection.Count; }
        }

        public CylaLia.BaseLayer.DI.TrackingNoteParams Item(object vtIndex )
            {
	// vtIndex goes unchanged to the COM Item call, and the wrapped result is held as dynamic so it
	// can be returned as the DI TrackingNoteParams.
	dynamic _ = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TrackingNoteParams>(trackingnoteparamscollection.Item(vtIndex), this); 
	// The descriptor keeps a lambda that repeats the same Item call with the same vtIndex, so the
	// origin SAP value can be fetched again from the descriptor.
	disposables.Add(new DisposeDecriptor(){  BaseObject = _, GetOriginSAPValueMethod =() =>{  return trackingnoteparamscollection.Item(vtIndex); }, NameMethod = "Item" }); 
	Execute(OriginalSapObject, "Item"); 
	return _;
}
public CylaLia.BaseLayer.DI.TrackingNoteParams Add()
            {
	dynamic _ = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TrackingNoteParams>(trackingnoteparamscollection.Add(), this); 
	// As with Item, the stored lambda repeats the Add call itself rather than holding the element
	// created here.
	disposables.Add(new DisposeDecriptor(){  BaseObject = _, GetOriginSAPValueMethod =() =>{  return trackingnoteparamscollection.Add(); }, NameMethod = "Add" }); 
	Execute(OriginalSapObject, "Add"); 
	return _;
}
public void ToXMLFile(string bstrFileName)
            {
	trackingnoteparamscollection.ToXMLFile(bstrFileName);
	Execute(OriginalSapObject, "ToXMLFile");
}
/// <summary>
/// ToXMLString and GetXMLSchema return the COM result directly and, unlike ToXMLFile, do not call
/// Execute.
/// </summary>
public string ToXMLString()
            {
	return trackingnoteparamscollection.ToXMLString();
}
public string GetXMLSchema()
            {
	return trackingnoteparamscollection.GetXMLSchema();
}
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Only the backing field changes here; the previous COM object is not released.
            trackingnoteparamscollection = (dynamic)newObject;
        }


 

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; use Count and Item to walk the collection.
            throw new System.NotSupportedException();
        }
    }
}
