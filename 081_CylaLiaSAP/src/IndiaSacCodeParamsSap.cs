/*
 * Wraps an SAPbobsCOM.IndiaSacCodeParams COM object behind the program's IndiaSacCodeParams
 * interface by forwarding property reads, writes and XML calls to the held object. Only the calls
 * that save or load XML are followed by base.Execute with the operation name. Disposal releases
 * the COM object and clears the reference, so the wrapper should not be used after DisposeImp.
 */
using System;

using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.IndiaSacCodeParams))]
	internal class IndiaSacCodeParamsSap :BaseCOMBridge, IndiaSacCodeParams, IDisposable, IBaseSap 
	{
		private SAPbobsCOM.IndiaSacCodeParams indiasaccodeparams;
		public SAPbobsCOM.IndiaSacCodeParams OriginalSapObject
		{
			get { return indiasaccodeparams; }
			private set { indiasaccodeparams = (SAPbobsCOM.IndiaSacCodeParams)value; }
		}
		public  IndiaSacCodeParamsSap(SAPbobsCOM.IndiaSacCodeParams __indiasaccodeparams ) 
		{
			indiasaccodeparams = __indiasaccodeparams;
		}
				#region IndiaSacCodeParams Members

		/// <summary>
		/// Token is kept in this wrapper's own field and is never passed to the COM object.
		/// </summary>
		public string Token
		{
			get { return token; }
			set { token = value; }
		}

		private string token;
		#endregion
		public int AbsEntry
		{
			get { return indiasaccodeparams.AbsEntry; }
			set { indiasaccodeparams.AbsEntry = value; }
		}
		public string ServiceCode
		{
			get { return indiasaccodeparams.ServiceCode; }
			set { indiasaccodeparams.ServiceCode = value; }
		}

		public void ToXMLFile(string bstrFileName)
		{
			indiasaccodeparams.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns, and it receives the wrapped object and
			// the operation name.
			base.Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return indiasaccodeparams.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return indiasaccodeparams.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			indiasaccodeparams.FromXMLFile(bstrFileName);
			base.Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			indiasaccodeparams.FromXMLString(bstrXML);
			base.Execute(OriginalSapObject, "FromXMLString");
		}

		#region IDisposable Members

		public override void DisposeImp()
		{
				// The object is released before the reference is cleared, because afterwards
				// OriginalSapObject would hand null to ReleaseCOMObject.
				CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
				OriginalSapObject = null ;
		}

		#endregion
		#region IBaseSap Members

		public override object GetOriginalSapObject()
		{
			return indiasaccodeparams;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked only at runtime, so passing an object of another
			// type fails here rather than at compile time.
			indiasaccodeparams = (dynamic)newObject;
		}

		#endregion
	}	
}
