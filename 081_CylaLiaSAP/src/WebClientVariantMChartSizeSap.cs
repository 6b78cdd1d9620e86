/*
 * Wraps a SAPbobsCOM WebClientVariantMChartSize COM object behind the DI-layer interface so
 * callers never touch the COM type directly. Guid, Order and ColumnName pass straight through to
 * the wrapped object, while Token lives only in this wrapper. The XML file and string loaders and
 * the file writer call the COM method first, then hand the object and method name to the inherited
 * Execute. DisposeImp releases the COM object and clears the reference, so the wrapper must not be
 * used afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantMChartSize))]
	internal class WebClientVariantMChartSizeSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.WebClientVariantMChartSize
	{
		private SAPbobsCOM.WebClientVariantMChartSize webclientvariantmchartsize;
		public SAPbobsCOM.WebClientVariantMChartSize OriginalSapObject
		{
			get
			{
				return this.webclientvariantmchartsize;
			}
			private set
			{
				this.webclientvariantmchartsize = value;
			}
		}
		/// <summary>
		/// Backs Token; it is never sent to the COM object.
		/// </summary>
		private string tep;
		public WebClientVariantMChartSizeSap(SAPbobsCOM.WebClientVariantMChartSize __webclientvariantmchartsize)
		{
			this.webclientvariantmchartsize = __webclientvariantmchartsize;
		}
		public string Token
		{
			get
			{
				return this.tep;
			}
			set
			{
				this.tep = value;
			}
		}
		public string Guid
		{
			get
			{
				return this.webclientvariantmchartsize.Guid;
			}
			set
			{
				this.webclientvariantmchartsize.Guid = value;
			}
		}
		public int Order
		{
			get
			{
				return this.webclientvariantmchartsize.Order;
			}
			set
			{
				this.webclientvariantmchartsize.Order = value;
			}
		}
		public string ColumnName
		{
			get
			{
				return this.webclientvariantmchartsize.ColumnName;
			}
			set
			{
				this.webclientvariantmchartsize.ColumnName = value;
			}
		}
		public void ToXMLFile(string bstrFileName)
		{
			this.webclientvariantmchartsize.ToXMLFile(bstrFileName);
			// Runs only after the COM call has returned without throwing; ToXMLString and
			// GetXMLSchema skip this step.
			this.Execute(this.OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			string resultOfExecution = this.webclientvariantmchartsize.ToXMLString();
			return resultOfExecution;
		}
		public string GetXMLSchema()
		{
			string resultOfExecution = this.webclientvariantmchartsize.GetXMLSchema();
			return resultOfExecution;
		}
		public void FromXMLFile(string bstrFileName)
		{
			this.webclientvariantmchartsize.FromXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			this.webclientvariantmchartsize.FromXMLString(bstrXML);
			this.Execute(this.OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(this.OriginalSapObject);
			// After this, every forwarding member dereferences null and throws
			// NullReferenceException.
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			object resultOfExecution = this.webclientvariantmchartsize;
			return resultOfExecution;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an object of the wrong type
			// fails here rather than at compile time.
			this.webclientvariantmchartsize = (dynamic)newObject;
		}
	}
}
