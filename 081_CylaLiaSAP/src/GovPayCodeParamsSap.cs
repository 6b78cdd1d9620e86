/*
 * Wraps a SAPbobsCOM.GovPayCodeParams COM object behind the GovPayCodeParams interface, forwarding
 * AbsId, Code and the XML methods to it. After the COM call returns, the file-writing and
 * XML-loading methods pass the wrapped object and their own name to the inherited Execute; the
 * string and schema readers do not. DisposeImp releases the COM object and nulls the field, so no
 * member may be called afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
	[Log]
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.GovPayCodeParams))]
	internal class GovPayCodeParamsSap : BaseCOMBridge, GovPayCodeParams
	{
		private SAPbobsCOM.GovPayCodeParams govpaycodeparams;

		/// <summary>
		/// Held only by this wrapper and never passed to the COM object.
		/// </summary>
		private string token;

		public SAPbobsCOM.GovPayCodeParams OriginalSapObject
		{
			get
			{
				return govpaycodeparams;
			}
			private set
			{
				govpaycodeparams = value;
			}
		}

		public GovPayCodeParamsSap(SAPbobsCOM.GovPayCodeParams __govpaycodeparams)
		{
			govpaycodeparams = __govpaycodeparams;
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

		public int AbsId
		{
			get
			{
				return govpaycodeparams.AbsId;
			}
			set
			{
				govpaycodeparams.AbsId = value;
			}
		}

		public string Code
		{
			get
			{
				return govpaycodeparams.Code;
			}
			set
			{
				govpaycodeparams.Code = value;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			govpaycodeparams.ToXMLFile(bstrFileName);
			// Execute is reached only if the COM call above did not throw.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return govpaycodeparams.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return govpaycodeparams.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			govpaycodeparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			govpaycodeparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return govpaycodeparams;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at run time, so an object of another type fails
			// here rather than at compile time.
			govpaycodeparams = (dynamic)newObject;
		}
	}
}
