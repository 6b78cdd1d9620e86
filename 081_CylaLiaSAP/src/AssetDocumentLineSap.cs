/*
 * Presents one SAPbobsCOM AssetDocumentLine through the BaseLayer.DI.AssetDocumentLine interface
 * by forwarding each property read and write straight to the held COM object. Yes/no values are
 * translated between the BaseLayer and SAPbobsCOM enums by COMWrapper.ConvertEnum in both
 * directions. The XML file writer and the two XML loaders call the base class's Execute with the
 * wrapped object and their own method name after the COM call. DisposeImp releases the COM object
 * and clears the field, so no member may be used afterwards.
 */
using System;
using COMWrapper = CylaLia.SAP.Wrapper.Wrapper;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	/// <summary>
	/// The attribute pairs this bridge with the SAPbobsCOM.AssetDocumentLine type it wraps.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.AssetDocumentLine))]
	class AssetDocumentLineSap : BaseCOMBridge, BaseLayer.DI.AssetDocumentLine
	{
		/// <summary>
		/// The single COM object every property and method forwards to; it is null after
		/// DisposeImp.
		/// </summary>
		private SAPbobsCOM.AssetDocumentLine assetdocumentline;
		
		/// <summary>
		/// Kept only on this bridge and never passed to the COM object.
		/// </summary>
		string token;

		/// <summary>
		/// The private setter lets DisposeImp clear the reference, while outside code can only read
		/// it.
		/// </summary>
		public SAPbobsCOM.AssetDocumentLine OriginalSapObject
		{
			get
			{
				return assetdocumentline;

			}
			private set
			{
				assetdocumentline = value;

			}
		}

		public AssetDocumentLineSap(SAPbobsCOM.AssetDocumentLine __assetdocumentline)
		{
			assetdocumentline = __assetdocumentline;

		}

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

		/// <summary>
		/// This value has no setter here and can only be read from the COM line.
		/// </summary>
		public int DocEntry
		{
			
			get
			{
				return assetdocumentline.DocEntry;
			}
			
		}

		public int LineNumber
		{
			
			get
			{
				return assetdocumentline.LineNumber;
			}
			
			set
			{
				assetdocumentline.LineNumber = value;
			}
		}

		public string AssetNumber
		{
			
			get
			{
				return assetdocumentline.AssetNumber;
			}
			
			set
			{
				assetdocumentline.AssetNumber = value;
			}
		}

		public string GLAccount
		{
			
			get
			{
				return assetdocumentline.GLAccount;
			}
			
			set
			{
				assetdocumentline.GLAccount = value;
			}
		}

		public double Quantity
		{
			
			get
			{
				return assetdocumentline.Quantity;
			}
			
			set
			{
				assetdocumentline.Quantity = value;
			}
		}

		public double TotalLC
		{
			
			get
			{
				return assetdocumentline.TotalLC;
			}
			
			set
			{
				assetdocumentline.TotalLC = value;
			}
		}

		public double TotalFC
		{
			
			get
			{
				return assetdocumentline.TotalFC;
			}
			
			set
			{
				assetdocumentline.TotalFC = value;
			}
		}

		/// <summary>
		/// TotalSC, DepreciationArea and DocEntry are the only values this bridge exposes without a
		/// setter.
		/// </summary>
		public double TotalSC
		{
			
			get
			{
				return assetdocumentline.TotalSC;
			}
		}

		public string DepreciationArea
		{
			
			get
			{
				return assetdocumentline.DepreciationArea;
			}
		}

		public string Remarks
		{
			
			get
			{
				return assetdocumentline.Remarks;
			}
			
			set
			{
				assetdocumentline.Remarks = value;
			}
		}

		public string NewAssetNumber
		{
			
			get
			{
				return assetdocumentline.NewAssetNumber;
			}
			
			set
			{
				assetdocumentline.NewAssetNumber = value;
			}
		}

		/// <summary>
		/// The conversion runs on every get and set, so the stored value is always the SAPbobsCOM
		/// enum.
		/// </summary>
		public BaseLayer.DI.BoYesNoEnum Partial
		{
			
			get
			{
				return COMWrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(assetdocumentline.Partial);
			}
			
			set
			{
				assetdocumentline.Partial = COMWrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public double APC
		{
			
			get
			{
				return assetdocumentline.APC;
			}
			
			set
			{
				assetdocumentline.APC = value;
			}
		}

		public string NewAssetClass
		{
			
			get
			{
				return assetdocumentline.NewAssetClass;
			}
			
			set
			{
				assetdocumentline.NewAssetClass = value;
			}
		}

		public string DistributionRule
		{
			
			get
			{
				return assetdocumentline.DistributionRule;
			}
			
			set
			{
				assetdocumentline.DistributionRule = value;
			}
		}

		public string DistributionRule2
		{
			
			get
			{
				return assetdocumentline.DistributionRule2;
			}
			
			set
			{
				assetdocumentline.DistributionRule2 = value;
			}
		}

		public string DistributionRule3
		{
			
			get
			{
				return assetdocumentline.DistributionRule3;
			}
			
			set
			{
				assetdocumentline.DistributionRule3 = value;
			}
		}

		public string DistributionRule4
		{
			
			get
			{
				return assetdocumentline.DistributionRule4;
			}
			
			set
			{
				assetdocumentline.DistributionRule4 = value;
			}
		}

		public string DistributionRule5
		{
			
			get
			{
				return assetdocumentline.DistributionRule5;
			}
			
			set
			{
				assetdocumentline.DistributionRule5 = value;
			}
		}

		public string Project
		{
			
			get
			{
				return assetdocumentline.Project;
			}
			
			set
			{
				assetdocumentline.Project = value;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			assetdocumentline.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns; if ToXMLFile throws, it is skipped.
			Execute(OriginalSapObject, nameof(ToXMLFile));
		}

		/// <summary>
		/// Unlike the file writer and the loaders, this method and GetXMLSchema return the COM
		/// result directly without calling Execute.
		/// </summary>
		public string ToXMLString()
		{
			return assetdocumentline.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return assetdocumentline.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			assetdocumentline.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, nameof(FromXMLFile));
		}

		public void FromXMLString(string bstrXML)
		{
			assetdocumentline.FromXMLString(bstrXML);
			Execute(OriginalSapObject, nameof(FromXMLString));
		}

		/// <summary>
		/// The COM object is released before the reference is nulled, because the release call
		/// needs the live reference.
		/// </summary>
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return assetdocumentline;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at runtime, so an object of the wrong type fails
			// here instead of at compile time.
			assetdocumentline = (dynamic)newObject;
		}
	}
}
