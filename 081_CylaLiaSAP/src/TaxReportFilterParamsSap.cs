/*
 * Adapts an SAP Business One DI API tax report filter parameter object to the CylaLia base-layer
 * interface by forwarding each property and XML call to the held COM object. FilterType values are
 * converted between the two enum types in both directions. The XML loaders and ToXMLFile call
 * Execute after the COM call, while ToXMLString and GetXMLSchema do not.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using DiBaseLayer = CylaLia.BaseLayer;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportFilterParams))]
	internal class TaxReportFilterParamsSap : SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportFilterParams
	{
		/// <summary>
		/// Every member reads this field, and the constructor, DisposeImp and SetOriginalSapObject
		/// replace it.
		/// </summary>
		private SAPbobsCOM.TaxReportFilterParams taxreportfilterparams=null;
		public SAPbobsCOM.TaxReportFilterParams OriginalSapObject
		{
            get { return taxreportfilterparams;}
    		private set { taxreportfilterparams = value;}
		}

		/// <summary>
		/// No null check is made, so a null argument fails only on first use.
		/// </summary>
		public TaxReportFilterParamsSap(SAPbobsCOM.TaxReportFilterParams __taxreportfilterparams)
		{
			taxreportfilterparams = __taxreportfilterparams;
		}
		/// <summary>
		/// Held only by this wrapper and never passed to the COM object.
		/// </summary>
		private string token;
	    public string Token
	    {
	        get { return token; }
	        set { token = value; }
	    }
		public int Code
		{
			get { return taxreportfilterparams.Code; }
			set { taxreportfilterparams.Code = value; }
		}
		public string Name
		{
			get { return taxreportfilterparams.Name; }
		}
		public DiBaseLayer.DI.TaxReportFilterType FilterType
		{
            get { return Wrapper.Wrapper.ConvertEnum<DiBaseLayer.DI.TaxReportFilterType>(taxreportfilterparams.FilterType); }
            set { taxreportfilterparams.FilterType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxReportFilterType>(value); }
		}
		public void ToXMLFile(string bstrFileName)
		{
			taxreportfilterparams.ToXMLFile(bstrFileName);
			// Execute runs after the COM call returns and is given the method name.
			Execute(OriginalSapObject, "ToXMLFile");	
		}
		public string ToXMLString()
		{
		    var value = taxreportfilterparams.ToXMLString();
			return value;
		}
		public string GetXMLSchema()
		{
		    var value = taxreportfilterparams.GetXMLSchema();
			return value;
		}
		public void FromXMLFile(string bstrFileName)
		{
			taxreportfilterparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");	
		}
		public void FromXMLString(string bstrXML)
		{
			taxreportfilterparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");	
		}
	
		public override void DisposeImp()
		{
			// The field is then set to null, so any later member call throws
			// NullReferenceException.
			Memory.ReleaseCOMObject(OriginalSapObject);
			this.OriginalSapObject = default(SAPbobsCOM.TaxReportFilterParams);
		}

		public override object GetOriginalSapObject()
		{
			var value = taxreportfilterparams;
			return value;
		}
		public override void SetOriginalSapObject(object newObject)
			{
				// The dynamic cast checks the type only at runtime, at this assignment.
				this.taxreportfilterparams = (dynamic)newObject;
		    }
	}
}
