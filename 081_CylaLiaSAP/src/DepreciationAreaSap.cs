/*
 * Adapts a SAPbobsCOM DepreciationArea COM object to the CylaLia DepreciationArea interface. Each
 * property reads or writes straight through to the one held COM object, and enum values are
 * converted between the SAP and CylaLia enum types on the way. The XML import and export methods
 * call the COM object, and three of them then hand it to the inherited Execute. DisposeImp
 * releases the COM object and clears the field.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	/// <summary>
	/// The attribute names the SAPbobsCOM type this class wraps.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationArea))]
	internal class DepreciationAreaSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DepreciationArea, IDisposable, IBaseSap
	{
		/// <summary>
		/// The single COM object behind every member. SetOriginalSapObject replaces it and
		/// DisposeImp sets it to null.
		/// </summary>
		private SAPbobsCOM.DepreciationArea depreciationarea;

		/// <summary>
		/// Returns the same field the properties use. The private setter is used only by
		/// DisposeImp, to clear the field after release.
		/// </summary>
		public SAPbobsCOM.DepreciationArea OriginalSapObject
		{
			get
			{
				return depreciationarea;
			}
			private set
			{
				depreciationarea = value;
			}
		}

		public DepreciationAreaSap(SAPbobsCOM.DepreciationArea __depreciationarea)
		{
			depreciationarea = __depreciationarea;
		}

		/// <summary>
		/// Token is kept only in this wrapper and is never passed to the COM object.
		/// </summary>
		public string Token { get; set; }

		public string Code
		{
			get
			{
				return depreciationarea.Code;
			}
			set
			{
				depreciationarea.Code = value;
			}
		}

		public string Description
		{
			get
			{
				return depreciationarea.Description;
			}
			set
			{
				depreciationarea.Description = value;
			}
		}

		public PostingOfDepreciationEnum PostingOfDepreciation
		{
			get
			{
				// The value is boxed to object for ConvertEnum. The getter converts from the SAP
				// enum to the CylaLia enum, and the setter converts back. The other enum
				// properties follow the same pattern.
				return Wrapper.Wrapper.ConvertEnum<PostingOfDepreciationEnum>((object)depreciationarea.PostingOfDepreciation);
			}
			set
			{
				depreciationarea.PostingOfDepreciation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PostingOfDepreciationEnum>((object)value);
			}
		}

		public RetirementMethodEnum RetirementMethod
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<RetirementMethodEnum>((object)depreciationarea.RetirementMethod);
			}
			set
			{
				depreciationarea.RetirementMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RetirementMethodEnum>((object)value);
			}
		}

		public AreaTypeEnum AreaType
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<AreaTypeEnum>((object)depreciationarea.AreaType);
			}
			set
			{
				depreciationarea.AreaType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AreaTypeEnum>((object)value);
			}
		}

		public string DerivedArea
		{
			get
			{
				return depreciationarea.DerivedArea;
			}
			set
			{
				depreciationarea.DerivedArea = value;
			}
		}

		public BoYesNoEnum MainBookingArea
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)depreciationarea.MainBookingArea);
			}
			set
			{
				depreciationarea.MainBookingArea = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
			}
		}

		public BoYesNoEnum DirectRevenuePosting
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)depreciationarea.DirectRevenuePosting);
			}
			set
			{
				depreciationarea.DirectRevenuePosting = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
			}
		}

		public BoYesNoEnum TaxCreditControl
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)depreciationarea.TaxCreditControl);
			}
			set
			{
				depreciationarea.TaxCreditControl = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
			}
		}

		public int TaxType
		{
			get
			{
				return depreciationarea.TaxType;
			}
			set
			{
				depreciationarea.TaxType = value;
			}
		}

		public string BPForTaxCorrection
		{
			get
			{
				return depreciationarea.BPForTaxCorrection;
			}
			set
			{
				depreciationarea.BPForTaxCorrection = value;
			}
		}

		public string ItemForTaxCorrection
		{
			get
			{
				return depreciationarea.ItemForTaxCorrection;
			}
			set
			{
				depreciationarea.ItemForTaxCorrection = value;
			}
		}

		public int UsageForTaxCorrection
		{
			get
			{
				return depreciationarea.UsageForTaxCorrection;
			}
			set
			{
				depreciationarea.UsageForTaxCorrection = value;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			depreciationarea.ToXMLFile(bstrFileName);
			// Execute gets the wrapped object and the method name only after the COM call has
			// returned without throwing.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return depreciationarea.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return depreciationarea.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			depreciationarea.FromXMLFile(bstrFileName);
			// This import follows the same sequence: the COM call runs first, then Execute is told
			// "FromXMLFile".
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			depreciationarea.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			// The object is released first, then the field is set to null, so GetOriginalSapObject
			// returns null from then on.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return depreciationarea;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// Because of the dynamic cast, an object of the wrong type fails at run time on
			// assignment, not at compile time.
			depreciationarea = (dynamic)newObject;
		}
	}
}
