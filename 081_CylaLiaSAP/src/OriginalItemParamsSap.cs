/*
 * Wraps an SAPbobsCOM.OriginalItemParams COM object and forwards item code, item name and XML
 * conversions to it. After the XML file and string loads and the file save, it passes the wrapped
 * object and the call's name to the base bridge's Execute. Disposal releases the COM object and
 * clears the reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.OriginalItemParams))]
	internal class OriginalItemParamsSap: BaseCOMBridge, BaseLayer.DI.OriginalItemParams
	{
		private SAPbobsCOM.OriginalItemParams originalitemparams;
		/// <summary>
		/// This property and the Get/SetOriginalSapObject overrides share one field, so replacing
		/// the object changes what every member forwards to.
		/// </summary>
		public SAPbobsCOM.OriginalItemParams OriginalSapObject { get => originalitemparams; private set => originalitemparams = value; }

		public OriginalItemParamsSap(SAPbobsCOM.OriginalItemParams __originalitemparams)
		{
			originalitemparams = __originalitemparams;
		}

		string _Token;
		public string Token { get => _Token; set => _Token=value; }

		public string ItemCode
		{
			get
			{
				return originalitemparams.ItemCode;
			}
			set
			{
				originalitemparams.ItemCode=value;
			}

		}

		/// <summary>
		/// Read-only here; there is no setter to forward.
		/// </summary>
		public string ItemName
		{
			get
			{
				return originalitemparams.ItemName;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			originalitemparams.ToXMLFile(bstrFileName);
			// Only the file and load calls report to Execute; ToXMLString and GetXMLSchema return
			// directly.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return originalitemparams.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return originalitemparams.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			originalitemparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			originalitemparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}



		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// Once cleared, any later member call on this wrapper throws NullReferenceException
			// instead of touching the released object.
			OriginalSapObject=null;
		}

		public override object GetOriginalSapObject()
		{
			return originalitemparams;
		}

		public override void SetOriginalSapObject(Object newObject)
		{
			originalitemparams=((SAPbobsCOM.OriginalItemParams)(newObject));
		}
	}
}
