/*
 * Wraps an SAP Business One DI API CampaignsParams collection behind the CampaignsParams interface
 * and forwards each call to the held COM object. Item and Add wrap the returned element and record
 * a descriptor in disposables before calling Execute with the method name. DisposeImp releases the
 * COM object and clears the reference.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.CampaignsParams))]
	class CampaignsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignsParams
	{
		private SAPbobsCOM.CampaignsParams campaignsparams;
		public SAPbobsCOM.CampaignsParams OriginalSapObject { get => campaignsparams; private set => campaignsparams = value; }

		private string token;

		public CampaignsParamsSap(SAPbobsCOM.CampaignsParams __campaignsparams)
		{
			this.campaignsparams = __campaignsparams;
		}
		public string Token { get => token; set => token = value; }

		public int Count => campaignsparams.Count;

		public CylaLia.BaseLayer.DI.CampaignParams Item(object vtIndex)
		{
			dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignParams>(campaignsparams.Item(vtIndex), this);
			// The lambda captures vtIndex, so invoking it calls Item again with the same index.
			disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = () => { return campaignsparams.Item(vtIndex); }, NameMethod = "Item" });
			Execute(this.OriginalSapObject, "Item");
			return item;
		}

		public CylaLia.BaseLayer.DI.CampaignParams Add()
		{
			dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignParams>(campaignsparams.Add(), this);
			// Invoking this lambda calls Add on the collection again.
			disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = () => { return campaignsparams.Add(); }, NameMethod = "Add" });
			Execute(this.OriginalSapObject, "Add");
			return item;
		}

		public void ToXMLFile(string bstrFileName)
		{
			campaignsparams.ToXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			// Unlike Item, Add and ToXMLFile, this does not call Execute.
			var __ = campaignsparams.ToXMLString();
			return __;
		}

		public string GetXMLSchema()
		{
			var __ = campaignsparams.GetXMLSchema();
			return __;
		}

		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// After this, any member that reads campaignsparams hits a null reference.
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return OriginalSapObject;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion throws at runtime if newObject is not a CampaignsParams.
			this.campaignsparams = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Callers must walk the collection by index with Count and Item instead.
			throw new System.NotSupportedException();
		}
	}
}
