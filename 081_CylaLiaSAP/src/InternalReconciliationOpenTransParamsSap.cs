/*
 * Wraps a SAPbobsCOM InternalReconciliationOpenTransParams COM object behind the
 * CylaLia.BaseLayer.DI interface of the same name. Scalar properties read and write straight
 * through to the held COM object. The two enum properties are converted between the SAPbobsCOM and
 * CylaLia enum types on each access. The child InternalReconciliationBPs collection is wrapped
 * lazily on first read and registered in the inherited disposables list. Disposal releases the
 * held COM object, and the held object can be read or replaced through GetOriginalSapObject and
 * SetOriginalSapObject.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationOpenTransParams))]
	[Log("detailed")]
	internal class InternalReconciliationOpenTransParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InternalReconciliationOpenTransParams, IDisposable, IBaseSap
	{
		private SAPbobsCOM.InternalReconciliationOpenTransParams internalreconciliationopentransparams;

		public SAPbobsCOM.InternalReconciliationOpenTransParams OriginalSapObject { get { return internalreconciliationopentransparams; } private set { internalreconciliationopentransparams = value; } }

		public InternalReconciliationOpenTransParamsSap(SAPbobsCOM.InternalReconciliationOpenTransParams __internalreconciliationopentransparams) { internalreconciliationopentransparams = __internalreconciliationopentransparams; }

		private string nbh;

		/// <summary>
		/// Token lives only on this wrapper in nbh and is never passed to the COM object.
		/// </summary>
		public string Token { get => nbh; set => nbh = value; }

		public System.DateTime ReconDate { get => internalreconciliationopentransparams.ReconDate; set => internalreconciliationopentransparams.ReconDate = value; }

		/// <summary>
		/// Conversion runs on every get and set; no converted value is cached, so each read
		/// reflects the COM object's current value.
		/// </summary>
		public CylaLia.BaseLayer.DI.CardOrAccountEnum CardOrAccount { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CardOrAccountEnum>(internalreconciliationopentransparams.CardOrAccount); set => internalreconciliationopentransparams.CardOrAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CardOrAccountEnum>(value); }

		public string AccountNo { get => internalreconciliationopentransparams.AccountNo; set => internalreconciliationopentransparams.AccountNo = value; }

		public CylaLia.BaseLayer.DI.ReconSelectDateTypeEnum DateType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ReconSelectDateTypeEnum>(internalreconciliationopentransparams.DateType); set => internalreconciliationopentransparams.DateType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReconSelectDateTypeEnum>(value); }

		public System.DateTime FromDate { get => internalreconciliationopentransparams.FromDate; set => internalreconciliationopentransparams.FromDate = value; }

		public System.DateTime ToDate { get => internalreconciliationopentransparams.ToDate; set => internalreconciliationopentransparams.ToDate = value; }

		private CylaLia.BaseLayer.DI.InternalReconciliationBPs internalreconciliationbps;

		/// <summary>
		/// The wrapper is built on the first read and reused on later reads. The descriptor's
		/// lambda reads the field when it is called, so it reaches whichever COM object is held at
		/// that time, not necessarily the one present when the wrapper was created.
		/// </summary>
		public CylaLia.BaseLayer.DI.InternalReconciliationBPs InternalReconciliationBPs { get { if (internalreconciliationbps == null) { internalreconciliationbps = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InternalReconciliationBPs>(internalreconciliationopentransparams.InternalReconciliationBPs, this); disposables.Add(new DisposeDecriptor() { BaseObject = internalreconciliationbps, GetOriginSAPValueMethod = () => { return internalreconciliationopentransparams.InternalReconciliationBPs; }, NameProperty = "InternalReconciliationBPs" }); } return internalreconciliationbps; } }

		/// <summary>
		/// The COM call runs first, then Execute receives the held object and the method name.
		/// ToXMLString and GetXMLSchema return the COM result without an Execute step.
		/// </summary>
		public void ToXMLFile(string bstrFileName) { internalreconciliationopentransparams.ToXMLFile(bstrFileName); Execute(this.OriginalSapObject, "ToXMLFile"); }

		public string ToXMLString() => internalreconciliationopentransparams.ToXMLString();

		public string GetXMLSchema() => internalreconciliationopentransparams.GetXMLSchema();

		public void FromXMLFile(string bstrFileName) { internalreconciliationopentransparams.FromXMLFile(bstrFileName); Execute(this.OriginalSapObject, "FromXMLFile"); }

		public void FromXMLString(string bstrXML) { internalreconciliationopentransparams.FromXMLString(bstrXML); Execute(this.OriginalSapObject, "FromXMLString"); }

		/// <summary>
		/// Release comes before nulling because the property is the only reference passed to
		/// ReleaseCOMObject. After this, any member that reaches the wrapped object throws
		/// NullReferenceException.
		/// </summary>
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return internalreconciliationopentransparams;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// This is a direct cast, so an object of another type throws InvalidCastException
			// instead of being stored.
			this.internalreconciliationopentransparams = (SAPbobsCOM.InternalReconciliationOpenTransParams)newObject;
		}
	}
}
