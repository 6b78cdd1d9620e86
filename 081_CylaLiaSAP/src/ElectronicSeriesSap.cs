/*
 * Adapts an SAP Business One DI API electronic-series COM object to the base layer's
 * ElectronicSeries interface by forwarding each property get and set to the wrapped object. Export
 * to a file and the three XML load methods call the wrapped object first, then pass it and the
 * method name to the inherited Execute. DisposeImp releases the COM object and clears the
 * reference, so no member may be used after it.
 */
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(ElectronicSeries))]
	[Log("detailed")]
	class ElectronicSeriesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ElectronicSeries
	{
		private ElectronicSeries electronicseries;
		/// <summary>
		/// Held only in this wrapper and never passed to the SAP object.
		/// </summary>
		private string token;

		public ElectronicSeries OriginalSapObject { get => electronicseries; private set => electronicseries = value; }

		public ElectronicSeriesSap(ElectronicSeries __electronicseries)
		{
			this.electronicseries = __electronicseries;
		}

		public string Token { get => token; set => token = value; }
		/// <summary>
		/// Read-only here, as is NextNumber, because no setter is exposed.
		/// </summary>
		public int ElectronicSeries { get => this.electronicseries.ElectronicSeries; }
		public int Series { get => this.electronicseries.Series; set => this.electronicseries.Series = value; }
		public string Name { get => this.electronicseries.Name; set => this.electronicseries.Name = value; }
		public string InitialNumber { get => this.electronicseries.InitialNumber; set => this.electronicseries.InitialNumber = value; }
		public string NextNumber { get => this.electronicseries.NextNumber; }
		public string LastNumber { get => this.electronicseries.LastNumber; set => this.electronicseries.LastNumber = value; }
		public string Prefix { get => this.electronicseries.Prefix; set => this.electronicseries.Prefix = value; }
		public int ApprovalYear { get => this.electronicseries.ApprovalYear; set => this.electronicseries.ApprovalYear = value; }
		public int ApprovalNumber { get => this.electronicseries.ApprovalNumber; set => this.electronicseries.ApprovalNumber = value; }
		public string Remarks { get => this.electronicseries.Remarks; set => this.electronicseries.Remarks = value; }

		public void ToXMLFile(string bstrFileName)
		{
			this.electronicseries.ToXMLFile(bstrFileName);
			// Runs only after the export has returned, with the method name as its label.
			this.Execute(this.OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			// Unlike the file and load methods, the string and schema calls do not go through
			// Execute.
			return this.electronicseries.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return this.electronicseries.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			this.electronicseries.FromXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			this.electronicseries.FromXMLString(bstrXML);
			this.Execute(this.OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			// Clears the field through the private setter, so any later property access throws
			// NullReferenceException.
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return this.electronicseries;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic assignment converts at runtime, so an object of another type fails here
			// rather than at compile time.
			this.electronicseries = (dynamic)newObject;
		}
	}
}
