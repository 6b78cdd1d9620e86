/*
 * Exposes an SAPbobsCOM.ProfitCentersParams COM collection through the
 * CylaLia.BaseLayer.DI.ProfitCentersParams interface, forwarding count, element access, adding and
 * XML export to the wrapped object. Item and Add wrap each returned element, record a descriptor
 * in disposables holding a lambda that repeats the call, then pass the method name to Execute.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.ProfitCentersParams))]
	internal class ProfitCentersParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ProfitCentersParams
	{
		#region Properties

		private SAPbobsCOM.ProfitCentersParams profitcentersparams;

		public SAPbobsCOM.ProfitCentersParams OriginalSapObject
		{
			private set => this.profitcentersparams = value;
			get => this.profitcentersparams;
		}

		#endregion Properties

		#region Constructor Destructor

		public ProfitCentersParamsSap(SAPbobsCOM.ProfitCentersParams __profitcentersparams) => profitcentersparams = __profitcentersparams;

		#endregion Constructor Destructor

		#region Methods

		#region  ProfitCentersParams methods

		public string Token { get; set; }

		public int Count => profitcentersparams.Count;

		public CylaLia.BaseLayer.DI.ProfitCenterParams Item(object vtIndex)
		{
			var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProfitCenterParams>(profitcentersparams.Item(vtIndex), this);
            // The lambda reads the profitcentersparams field when it runs, so it calls Item on
            // whichever COM object is held at that moment.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => profitcentersparams.Item(vtIndex), NameMethod = "Item" });
            this.Execute(OriginalSapObject, "Item");
			return result;
		}

		public CylaLia.BaseLayer.DI.ProfitCenterParams Add()
		{
			var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProfitCenterParams>(profitcentersparams.Add(), this);
            // Running this lambda calls Add on the collection again rather than returning the
            // element created above.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => profitcentersparams.Add(), NameMethod = "Add" });
            this.Execute(OriginalSapObject, "Add");
			return result;
		}

		public void ToXMLFile(string bstrFileName)
		{
			profitcentersparams.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString() => profitcentersparams.ToXMLString();



		public string GetXMLSchema() => profitcentersparams.GetXMLSchema();

		#endregion  ProfitCentersParams methods

		#region IDisposable methods

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(this.OriginalSapObject);
			// Clearing the field means any later member call after disposal fails with a
			// NullReferenceException.
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject() => profitcentersparams;

		/// <summary>
		/// The cast throws InvalidCastException when newObject is not a ProfitCentersParams.
		/// </summary>
		public override void SetOriginalSapObject(object newObject) => profitcentersparams = (SAPbobsCOM.ProfitCentersParams)newObject;

		#endregion IDisposable methods

		#endregion Methods

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration always throws, so callers iterate with Count and Item instead of
			// foreach.
			throw new System.NotSupportedException();
		}
	}
}
