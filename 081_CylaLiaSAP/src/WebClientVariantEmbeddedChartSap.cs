/*
 * Wraps a SAPbobsCOM embedded chart object and exposes it through the program's own DI interface.
 * Most scalar properties read and write the COM object directly, while the legend flag is
 * converted between the two BoYesNoEnum types. The three child collections are wrapped on first
 * access and registered in the inherited disposables list. The XML import and export calls go
 * straight to the COM object, and the file and import variants also call Execute afterward.
 * DisposeImp releases the COM object, and the overridden get/set pair lets the base class read or
 * replace the wrapped instance.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this class to the COM type it adapts.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantEmbeddedChart))]
    internal class WebClientVariantEmbeddedChartSap : BaseCOMBridge, WebClientVariantEmbeddedChart
	{
		/// <summary>
		/// Every forwarding member reads this field at call time, so replacing it through
		/// SetOriginalSapObject redirects all later calls.
		/// </summary>
		private SAPbobsCOM.WebClientVariantEmbeddedChart webclientvariantembeddedchart;
		public SAPbobsCOM.WebClientVariantEmbeddedChart OriginalSapObject { get => webclientvariantembeddedchart; private set => webclientvariantembeddedchart = value; }
		public WebClientVariantEmbeddedChartSap (SAPbobsCOM.WebClientVariantEmbeddedChart __webclientvariantembeddedchart)
		{
			webclientvariantembeddedchart = __webclientvariantembeddedchart;
		}


		/// <summary>
		/// Token lives only in this wrapper and is never passed to the COM object.
		/// </summary>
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
		public string Guid
		{
			get
			{
				return webclientvariantembeddedchart.Guid;
			}

			set
			{
				webclientvariantembeddedchart.Guid = value;
			}
		}
		public string ChartType
		{
			get
			{
				return webclientvariantembeddedchart.ChartType;
			}

			set
			{
				webclientvariantembeddedchart.ChartType = value;
			}
		}
		public CylaLia.BaseLayer.DI.BoYesNoEnum IsShowLegend
		{
			get
			{
				// Both directions go through ConvertEnum because the program's BoYesNoEnum and the
				// SAPbobsCOM one are distinct types.
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(webclientvariantembeddedchart.IsShowLegend);
			}

			set
			{
				webclientvariantembeddedchart.IsShowLegend = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
		public string CategoryAxis1
		{
			get
			{
				return webclientvariantembeddedchart.CategoryAxis1;
			}

			set
			{
				webclientvariantembeddedchart.CategoryAxis1 = value;
			}
		}
		public string CategoryAxis2
		{
			get
			{
				return webclientvariantembeddedchart.CategoryAxis2;
			}

			set
			{
				webclientvariantembeddedchart.CategoryAxis2 = value;
			}
		}
		public string TimeAxis
		{
			get
			{
				return webclientvariantembeddedchart.TimeAxis;
			}

			set
			{
				webclientvariantembeddedchart.TimeAxis = value;
			}
		}
		public string Color
		{
			get
			{
				return webclientvariantembeddedchart.Color;
			}

			set
			{
				webclientvariantembeddedchart.Color = value;
			}
		}
		public string Shape
		{
			get
			{
				return webclientvariantembeddedchart.Shape;
			}

			set
			{
				webclientvariantembeddedchart.Shape = value;
			}
		}
		public string BubbleWidth
		{
			get
			{
				return webclientvariantembeddedchart.BubbleWidth;
			}

			set
			{
				webclientvariantembeddedchart.BubbleWidth = value;
			}
		}
		CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue1Collection webclientvariantembeddedchartvalue1collection;
		public CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue1Collection WebClientVariantEmbeddedChartValue1Collection
		{
			get
			{
				// The wrapper is built once and cached, so repeated reads return the same instance
				// and add only one descriptor to disposables.
				if (webclientvariantembeddedchartvalue1collection == null)
				{
					webclientvariantembeddedchartvalue1collection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartValue1Collection>(webclientvariantembeddedchart.WebClientVariantEmbeddedChartValue1Collection, this);
					// The descriptor's lambda reads the field when invoked, not when created, so
					// after SetOriginalSapObject it yields the new COM object's collection.
					this.disposables.Add(new DisposeDecriptor() { BaseObject = webclientvariantembeddedchartvalue1collection, GetOriginSAPValueMethod = () => webclientvariantembeddedchart.WebClientVariantEmbeddedChartValue1Collection, NameProperty = "WebClientVariantEmbeddedChartValue1Collection" });
				}
				return webclientvariantembeddedchartvalue1collection;
			}
		}


		CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue2Collection webclientvariantembeddedchartvalue2collection;
		public CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue2Collection WebClientVariantEmbeddedChartValue2Collection
		{
			get
			{
				// Same lazy pattern as the first collection: the first access creates and
				// registers the wrapper, and later accesses return the cached one.
				if (webclientvariantembeddedchartvalue2collection == null)
				{
					webclientvariantembeddedchartvalue2collection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartValue2Collection>(webclientvariantembeddedchart.WebClientVariantEmbeddedChartValue2Collection, this);
					this.disposables.Add(new DisposeDecriptor() { BaseObject = webclientvariantembeddedchartvalue2collection, GetOriginSAPValueMethod = () => webclientvariantembeddedchart.WebClientVariantEmbeddedChartValue2Collection, NameProperty = "WebClientVariantEmbeddedChartValue2Collection" });
				}
				return webclientvariantembeddedchartvalue2collection;
			}
		}
		CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSizeCollection webclientvariantembeddedchartsizecollection;
		public CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSizeCollection WebClientVariantEmbeddedChartSizeCollection
		{
			get
			{
				// Same lazy pattern again, with the descriptor naming this property so the entry
				// can be told apart from the other two collections.
				if (webclientvariantembeddedchartsizecollection == null)
				{
					webclientvariantembeddedchartsizecollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartSizeCollection>(webclientvariantembeddedchart.WebClientVariantEmbeddedChartSizeCollection, this);
					this.disposables.Add(new DisposeDecriptor() { BaseObject = webclientvariantembeddedchartsizecollection, GetOriginSAPValueMethod = () => webclientvariantembeddedchart.WebClientVariantEmbeddedChartSizeCollection, NameProperty = "WebClientVariantEmbeddedChartSizeCollection" });
				}
				return webclientvariantembeddedchartsizecollection;
			}
		}
		public void ToXMLFile(string bstrFileName)
		{
			webclientvariantembeddedchart.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns, so an exception from the COM side
			// skips it.
			Execute(this.OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			// Unlike the file export and the XML imports, this call and GetXMLSchema do not call
			// Execute.
			return webclientvariantembeddedchart.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return webclientvariantembeddedchart.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			webclientvariantembeddedchart.FromXMLFile(bstrFileName);
			// Importing overwrites the COM object's state, but the cached collection wrappers
			// still point to the collections they were built from.
			Execute(this.OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			webclientvariantembeddedchart.FromXMLString(bstrXML);
			Execute(this.OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
		  // After release the field is null, so every forwarding property and method of this
		  // wrapper needs an object it no longer has.
		  CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
		  OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
		   // Returns the raw field, which is null once DisposeImp has run.
		   return webclientvariantembeddedchart;
		}
		public override void SetOriginalSapObject(object newObject)
		{
		   // The cast throws InvalidCastException for any object that is not a
		   // WebClientVariantEmbeddedChart, and the cached collection wrappers are not rebuilt.
		   webclientvariantembeddedchart = (SAPbobsCOM.WebClientVariantEmbeddedChart)newObject;
		}
	}
}
