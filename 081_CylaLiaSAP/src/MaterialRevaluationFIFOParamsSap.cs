/*
 * Wraps one SAP Business One COM object of the FIFO material-revaluation parameters type behind
 * the CylaLia interface of the same name. Each property and XML method forwards straight to the
 * held COM object. ShowIssuedLayers converts between the wrapper's BoYesNoEnum and the COM enum in
 * each direction. The XML file and string loaders, and ToXMLFile, also pass the COM object and the
 * method name to the inherited Execute after the COM call returns. DisposeImp releases the COM
 * object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.MaterialRevaluationFIFOParams))]
	internal class MaterialRevaluationFIFOParamsSap : BaseCOMBridge, MaterialRevaluationFIFOParams, IBaseSap
	{
		/// <summary>
		/// Every forwarding member reads this field, so once DisposeImp has cleared it, no member
		/// may be called.
		/// </summary>
		private SAPbobsCOM.MaterialRevaluationFIFOParams materialrevaluationfifoparams;
		/// <summary>
		/// Backs Token, which lives only in this wrapper and is never passed to the COM object.
		/// </summary>
		private string obn;

		public SAPbobsCOM.MaterialRevaluationFIFOParams OriginalSapObject
		{
			get
			{
				return this.materialrevaluationfifoparams;
			}
			private set
			{
				this.materialrevaluationfifoparams = value;
			}
		}

		public MaterialRevaluationFIFOParamsSap(SAPbobsCOM.MaterialRevaluationFIFOParams __materialrevaluationfifoparams)
		{
			this.materialrevaluationfifoparams = __materialrevaluationfifoparams;
		}

		public string Token
		{
			get
			{
				return this.obn;
			}
			set
			{
				this.obn = value;
			}
		}

		public string ItemCode
		{
			get
			{
				return this.materialrevaluationfifoparams.ItemCode;
			}
			set
			{
				this.materialrevaluationfifoparams.ItemCode = value;
			}
		}

		public string LocationType
		{
			get
			{
				return this.materialrevaluationfifoparams.LocationType;
			}
			set
			{
				this.materialrevaluationfifoparams.LocationType = value;
			}
		}

		public string LocationCode
		{
			get
			{
				return this.materialrevaluationfifoparams.LocationCode;
			}
			set
			{
				this.materialrevaluationfifoparams.LocationCode = value;
			}
		}

		public BoYesNoEnum ShowIssuedLayers
		{
			get
			{
				// The getter converts the COM value to the wrapper enum, and the setter converts
				// the other way.
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.materialrevaluationfifoparams.ShowIssuedLayers);
			}
			set
			{
				this.materialrevaluationfifoparams.ShowIssuedLayers = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			this.materialrevaluationfifoparams.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns without throwing.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			// Unlike the file and loader methods, this returns the COM result directly, with no
			// Execute step.
			return this.materialrevaluationfifoparams.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return this.materialrevaluationfifoparams.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			this.materialrevaluationfifoparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			this.materialrevaluationfifoparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			// The release must come before the reference is cleared, because it needs the object.
			Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return this.materialrevaluationfifoparams;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException if newObject is not this COM type, and the old
			// object is then kept.
			this.materialrevaluationfifoparams = (SAPbobsCOM.MaterialRevaluationFIFOParams)newObject;
		}
	}
}
