/*
 * Wraps a COM cost element behind the base layer's cost element interface, passing each property
 * straight through to the wrapped object. Active flags are converted between the two yes/no enums
 * with ConvertEnum. For file export and for XML import, Execute runs with the wrapped object and
 * the method name after the COM call. Disposal releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CostElement))]
    class CostElementSap : BaseCOMBridge, BaseLayer.DI.CostElement, IBaseSap
    {
		/// <summary>
		/// This is the only reference to the wrapped object. It becomes null after DisposeImp, so
		/// accessors must not be used after disposal.
		/// </summary>
		SAPbobsCOM.CostElement costelement;
		string token;


		public SAPbobsCOM.CostElement OriginalSapObject
		{
			get { return costelement; } 

			private set { costelement = value; }
		}

		public CostElementSap(SAPbobsCOM.CostElement __costelement)
		{
			costelement = __costelement;
		}

		public string Token
		{
			
			get{ return token;}
						
			set{token = value;}
			
		}

		public string Code
		{
			
			get{ return costelement.Code;}
						
			set{costelement.Code = value;}
			
		}

		public string Description
		{
			
			get{ return costelement.Description;}
						
			set{costelement.Description = value;}
			
		}

		public BoYesNoEnum IsActive
		{
			
			get{ return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)costelement.IsActive);}
						
			set{costelement.IsActive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);}
			
		}


		public void  ToXMLFile(string bstrFileName)
		{
			
			costelement.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns. ToXMLString and GetXMLSchema make no
			// such call.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string  ToXMLString()
		{
			return costelement.ToXMLString();
		}

		public string  GetXMLSchema()
		{
			
			return costelement.GetXMLSchema();
		}

		public void  FromXMLFile(string bstrFileName)
		{
			
			costelement.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void  FromXMLString(string bstrXML)
		{
			
			costelement.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return costelement;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked only at runtime, so an object of the wrong type
			// fails here.
			costelement = (dynamic)newObject;
		}
	}
}
