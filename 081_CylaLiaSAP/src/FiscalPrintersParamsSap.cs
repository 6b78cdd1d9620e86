/*
 * Wraps a SAP Business One FiscalPrintersParams COM collection and forwards each member to it.
 * Item and Add wrap the returned COM element through Wrapper.GetWrapper with this instance as the
 * second argument. Each wrapper is recorded in disposables, and then Execute runs with the method
 * name. DisposeImp releases the held COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;


namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.FiscalPrintersParams))]
	class FiscalPrintersParamsSap:BaseCOMBridge,FiscalPrintersParams
	{
		
		/// <summary>
		/// Every member forwards to this COM reference, and it becomes null after DisposeImp.
		/// </summary>
		private SAPbobsCOM.FiscalPrintersParams fiscalprintersparams;
		public SAPbobsCOM.FiscalPrintersParams OriginalSapObject 
		{
			get 
			{
				return fiscalprintersparams;
			}
			private set
			{
				fiscalprintersparams=value;
			}
		}
        public FiscalPrintersParamsSap(SAPbobsCOM.FiscalPrintersParams __fiscalprintersparams)
        {
			fiscalprintersparams=__fiscalprintersparams;
		}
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
			get { return fiscalprintersparams.Count; }
		}

		public FiscalPrinterParams Item(object vtIndex)
        {
			dynamic val=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FiscalPrinterParams>(fiscalprintersparams.Item(vtIndex),this);
			// The descriptor stores a lambda that repeats the same Item call on the held
			// collection, along with the method name.
			disposables.Add(new DisposeDecriptor(){BaseObject=val,GetOriginSAPValueMethod =()=> fiscalprintersparams.Item(vtIndex),NameMethod="Item"});
			Execute(OriginalSapObject,"Item");
			return val;
		}

		public FiscalPrinterParams Add()
        {
			dynamic val= Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FiscalPrinterParams>(fiscalprintersparams.Add(),this);
			disposables.Add(new DisposeDecriptor(){BaseObject=val,GetOriginSAPValueMethod =()=>fiscalprintersparams.Add(),NameMethod="Add"});
			Execute(OriginalSapObject,"Add");
			return val;
		}

		public void ToXMLFile(string bstrFileName)
        {
			fiscalprintersparams.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
        {
			return fiscalprintersparams.ToXMLString();
		}

		public string GetXMLSchema()
        {
			return fiscalprintersparams.GetXMLSchema();
		}

		public override void DisposeImp()
		{
			// Releasing first and then nulling means a later forwarding call throws a
			// NullReferenceException instead of reaching a released COM object.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
        {
			return fiscalprintersparams;
		}

		public override void SetOriginalSapObject(object newObject)
        {
			// The dynamic cast checks the type at run time, so an object of the wrong type fails
			// here at assignment.
			fiscalprintersparams =(dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration always throws; walk the collection with Count and Item instead.
			throw new System.NotSupportedException();
		}
	}
}
