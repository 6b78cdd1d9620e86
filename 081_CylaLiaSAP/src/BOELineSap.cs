/*
 * Adapts a SAPbobsCOM.BOELine COM object to the BOELine interface. Its read-only properties read
 * the wrapped object on each access, and enum values go through Wrapper.ConvertEnum. The XML
 * import and export calls forward to the COM object and then pass it, with the method name, to
 * Execute. DisposeImp releases the COM object and clears the reference.
 */
#pragma warning disable 108

using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Log]
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BOELine))]
	internal class BOELineSap : BaseCOMBridge, BOELine
	{
		/// <summary>
		/// Shares the boeline field, so clearing it in DisposeImp also clears what
		/// GetOriginalSapObject returns.
		/// </summary>
		public SAPbobsCOM.BOELine OriginalSapObject
		{
			get { return boeline; }
			private set { boeline = value; }
		}

		private SAPbobsCOM.BOELine boeline;

		public BOELineSap(SAPbobsCOM.BOELine __boeline)
		{
			boeline = __boeline;
		}

		/// <summary>
		/// Token lives only in this wrapper and is never passed to the COM object.
		/// </summary>
		private string token;

		public string Token
		{
			get { return this.token; }
			set { this.token = value; }
		}

		public int BOEKey
		{
			get { return this.boeline.BOEKey; }
		}

		public int BOENumber
		{
			get { return this.boeline.BOENumber; }
		}

		public DateTime DueDate
		{
			get { return this.boeline.DueDate; }
		}

		public string Bank
		{
			get { return this.boeline.Bank; }
		}

		public string Branch
		{
			get { return this.boeline.Branch; }
		}

		public string AccountNumber
		{
			get { return this.boeline.AccountNumber; }
		}

		public double amount
		{
			get { return this.boeline.amount; }
		}

		public CylaLia.BaseLayer.DI.BoBoeStatus BOEStatus
		{
			// The SAP enum is boxed to object so ConvertEnum can map it to the BaseLayer enum of
			// the same purpose.
			get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoBoeStatus>((object)this.boeline.BOEStatus); }
		}

		public CylaLia.BaseLayer.DI.BoYesNoEnum Transferred
		{
			get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)this.boeline.Transferred); }
		}

		public void ToXMLFile(string bstrFileName)
		{
			this.boeline.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns without throwing.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			string temp = this.boeline.ToXMLString();
			return temp;
		}

		public string GetXMLSchema()
		{
			string temp = this.boeline.GetXMLSchema();
			return temp;
		}

		public void FromXMLFile(string bstrFileName)
		{
			this.boeline.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			this.boeline.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			// After this, every member that reads boeline throws NullReferenceException, so
			// disposal must be the last call.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			var result = boeline;
			return result;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast is checked only at run time, so an object of another type fails
			// here rather than at compile time.
			boeline = (dynamic)newObject;
		}
	}
}
 
#pragma warning restore 108
