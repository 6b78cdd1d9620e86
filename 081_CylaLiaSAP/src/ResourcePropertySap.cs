/*
 * Wraps one SAPbobsCOM ResourceProperty behind the CylaLia ResourceProperty interface and forwards
 * Code, Name and the XML methods to the held COM object. After XML export to a file and after
 * either XML load, the base Execute step runs on the same object. DisposeImp releases the COM
 * object and clears the reference.
 */
using SAPbobsCOM;
using Microsoft.CSharp.RuntimeBinder;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ResourceProperty))]
	class ResourcePropertySap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceProperty
	{
		private SAPbobsCOM.ResourceProperty resourceproperty;

		public SAPbobsCOM.ResourceProperty OriginalSapObject { get => resourceproperty;private set => resourceproperty = value; }

public ResourcePropertySap(SAPbobsCOM.ResourceProperty __resourceproperty)
		{
			resourceproperty = __resourceproperty;
		}
		/// <summary>
		/// Token lives only in this wrapper and is never passed to the COM object.
		/// </summary>
		string token;
		public string Token
		{
			get => token;

			set => token = value;
		}

		public int Code
		{
			get => resourceproperty.Code;
		}

		public string Name
		{
			get => resourceproperty.Name;

			set => resourceproperty.Name = value;
		}

		public void ToXMLFile(string bstrFileName)
		{
			resourceproperty.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns without throwing.
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			return resourceproperty.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return resourceproperty.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			resourceproperty.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			resourceproperty.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Once cleared, later property or XML calls throw NullReferenceException.
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return resourceproperty;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast is checked at run time, so a non-matching object fails here.
			resourceproperty = (dynamic)newObject;
		}
	}
}
