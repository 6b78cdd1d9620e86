/*
 * Wraps a SAP Business One DI API email group parameters collection behind the CylaLia DI
 * interface, forwarding each call to the held COM object. Item and Add wrap the returned element
 * through the wrapper factory with this bridge as parent and record a descriptor for it. They then
 * call Execute with the method name. DisposeImp releases the COM object and clears the field, so
 * the instance must not be used afterwards.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.EmailGroupParamsCollection))]
	internal class EmailGroupParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmailGroupParamsCollection
	{
		SAPbobsCOM.EmailGroupParamsCollection emailgroupparamscollection;
		public SAPbobsCOM.EmailGroupParamsCollection OriginalSapObject
		{
			get
			{
				return emailgroupparamscollection;
			}
			private set
			{
				emailgroupparamscollection = value;
			}
		}
		public EmailGroupParamsCollectionSap(SAPbobsCOM.EmailGroupParamsCollection __emailgroupparamscollection)
		{ 
			this.emailgroupparamscollection = __emailgroupparamscollection; 
		}
		string token;
		public string Token
		{
			get{ return token; }
			set{ token = value; }
		}
		public int Count
		{
			get{ return emailgroupparamscollection.Count; }
		}
		public CylaLia.BaseLayer.DI.EmailGroupParams Item(object vtIndex)
		{
			object val = emailgroupparamscollection.Item(vtIndex);
			dynamic tempVar = Wrapper.Wrapper.GetWrapper(val, this);
			// The lambda reads the field when invoked, not when created, so after
			// SetOriginalSapObject it repeats Item with the same index on the replacement object.
			disposables.Add(new DisposeDecriptor() {BaseObject = tempVar , GetOriginSAPValueMethod = () => emailgroupparamscollection.Item(vtIndex), NameMethod = "Item"});
			Execute(OriginalSapObject, "Item");
			return tempVar;
		}
		public CylaLia.BaseLayer.DI.EmailGroupParams Add()
		{
			object val = emailgroupparamscollection.Add();
			dynamic tempVar = Wrapper.Wrapper.GetWrapper(val, this);
			disposables.Add(new DisposeDecriptor() {BaseObject = tempVar , GetOriginSAPValueMethod =  () => emailgroupparamscollection.Add(), NameMethod = "Add"});
			Execute(OriginalSapObject, "Add");
			return tempVar;
		}
		public void ToXMLFile(string bstrFileName)
		{
			emailgroupparamscollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		/// <summary>
		/// Unlike ToXMLFile, Item and Add, this and GetXMLSchema return the SAP result directly
		/// without calling Execute.
		/// </summary>
		public string ToXMLString()
		{
			string val = emailgroupparamscollection.ToXMLString();
			return val;
		}
		public string GetXMLSchema()
		{
			string val = emailgroupparamscollection.GetXMLSchema();
			return val;
		}
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject (OriginalSapObject);
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return emailgroupparamscollection;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an object of the wrong type
			// fails at this assignment.
			this.emailgroupparamscollection = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
