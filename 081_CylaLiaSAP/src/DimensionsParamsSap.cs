/*
 * Wraps a SAPbobsCOM.DimensionsParams COM collection behind the DimensionsParams interface,
 * forwarding Count, item lookup, Add and XML export to the wrapped object. Item and Add wrap each
 * returned child through Wrapper.GetWrapper, passing this instance as parent. They also record the
 * child in disposables with a delegate that re-fetches the raw value, then call Execute with the
 * method name. DisposeImp releases the COM object and nulls the field, so members should not be
 * used after disposal.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using System.Runtime;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DimensionsParams))]

    class DimensionsParamsSap : BaseCOMBridge, DimensionsParams
    {
        private SAPbobsCOM.DimensionsParams dimensionsparams;
		/// <summary>
		/// Backs the Token property; nothing else in this class reads or writes it.
		/// </summary>
		private string lik;
	
		public SAPbobsCOM.DimensionsParams OriginalSapObject
        {
            get {return dimensionsparams;}
            private set { dimensionsparams = value; }
        }
        
        public DimensionsParamsSap(SAPbobsCOM.DimensionsParams __dimensionsparams)
        {
			// No null check here, yet every forwarding member dereferences this field.
			dimensionsparams = __dimensionsparams;}

		public string Token
        {
#region Auto Generated Code 
			get { return lik; }
			set { lik = value; }
#endregion
        }
        
        public int Count
        {
#region Auto Generated Code 
			get { return dimensionsparams.Count; }      
#endregion
        }
       
        public DimensionParams Item(Object vtIndex)
        {
#region Auto Generated Code 
			var __item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DimensionParams>(dimensionsparams.Item(vtIndex), this);
			// The delegate captures vtIndex, so it calls Item again with that same index whenever
			// the raw child is fetched anew.
			disposables.Add(new DisposeDecriptor() { BaseObject = __item, GetOriginSAPValueMethod = () => dimensionsparams.Item(vtIndex), NameMethod = "Item" });
            // Execute runs only after the COM call has returned, receiving the wrapped object and
            // the method name.
            Execute(OriginalSapObject, "Item");
			return __item;      
#endregion
        }
        public DimensionParams Add()
        {
#region Auto Generated Code 
			var __item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DimensionParams>(dimensionsparams.Add(), this);
			disposables.Add(new DisposeDecriptor() { BaseObject = __item, GetOriginSAPValueMethod = () => dimensionsparams.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
			return __item;      
#endregion
        }
        public void ToXMLFile(string bstrFileName)
        {
#region Auto Generated Code 
			dimensionsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
			#endregion
        }
        public string ToXMLString()
        {
#region Auto Generated Code 
			// Unlike ToXMLFile, the string-returning XML members do not call Execute.
			return dimensionsparams.ToXMLString();      
#endregion
        }
        public string GetXMLSchema()
        {
#region Auto Generated Code 
			return dimensionsparams.GetXMLSchema();      
#endregion
        }
		
		
		
		public override void DisposeImp()
        {
#region Auto Generated Code 
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Going through the private setter also clears the field, so GetOriginalSapObject
            // returns null afterwards.
            OriginalSapObject = null;
#endregion
        }
        public override object GetOriginalSapObject()
        {
#region Auto Generated Code 
            object __val = dimensionsparams;
            return __val;
#endregion
        }
        public override void SetOriginalSapObject(Object newObject)
        {
#region Auto Generated Code 
            // A non-DimensionsParams argument throws InvalidCastException, while null passes
            // through and clears the wrapped object.
            OriginalSapObject = (SAPbobsCOM.DimensionsParams)(newObject);
#endregion
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
