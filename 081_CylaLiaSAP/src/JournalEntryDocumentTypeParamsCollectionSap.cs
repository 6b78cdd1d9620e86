/*
 * Exposes an SAP DI API journal entry document-type params collection through the library's own
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned element
 * through the wrapper factory and record it in the base class's disposables list along with a
 * lambda that can fetch the raw element again. They then call Execute with the method name. The
 * COM object can be swapped through SetOriginalSapObject, and DisposeImp releases it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.JournalEntryDocumentTypeParamsCollection))]
	class JournalEntryDocumentTypeParamsCollectionSap : BaseCOMBridge, JournalEntryDocumentTypeParamsCollection, IBaseSap
	{
		public SAPbobsCOM.JournalEntryDocumentTypeParamsCollection OriginalSapObject
		{
			get { return journalentrydocumenttypeparamscollection; }
			private set { journalentrydocumenttypeparamscollection = value; }
		}
		private SAPbobsCOM.JournalEntryDocumentTypeParamsCollection journalentrydocumenttypeparamscollection;
		public JournalEntryDocumentTypeParamsCollectionSap(SAPbobsCOM.JournalEntryDocumentTypeParamsCollection __journalentrydocumenttypeparamscollection) { journalentrydocumenttypeparamscollection = __journalentrydocumenttypeparamscollection; }
		private string token;
		public string Token
		{
			get { return token; }
			set { token = value; }
		}
		public int Count
		{
			get
			{
				return journalentrydocumenttypeparamscollection.Count;
			}
		}
		public JournalEntryDocumentTypeParams Item(object vtIndex)
		{
			var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.JournalEntryDocumentTypeParams>(journalentrydocumenttypeparamscollection.Item(vtIndex), this);
			// The lambda reads the field each time it runs and reuses the captured vtIndex, so it
			// fetches the element at that same index from whichever COM object is held at that
			// moment.
			disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => journalentrydocumenttypeparamscollection.Item(vtIndex), NameMethod = "Item" });
			Execute(OriginalSapObject, "Item");
			return wrapper;
		}
		public JournalEntryDocumentTypeParams Add()
		{
			var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.JournalEntryDocumentTypeParams>(journalentrydocumenttypeparamscollection.Add(), this);
			disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => journalentrydocumenttypeparamscollection.Add(), NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");
			return wrapper;
		}
		public void ToXMLFile(string bstrFileName)
		{
			journalentrydocumenttypeparamscollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			// Unlike ToXMLFile, neither this method nor GetXMLSchema calls Execute.
			string ret = journalentrydocumenttypeparamscollection.ToXMLString();
			return ret;
		}
		public string GetXMLSchema()
		{
			string ret = journalentrydocumenttypeparamscollection.GetXMLSchema();
			return ret;
		}
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// With the field cleared, any later call through this wrapper, such as Count, throws
			// NullReferenceException.
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			object ret = journalentrydocumenttypeparamscollection;
			return ret;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked only at run time, so an object of the wrong type
			// fails here rather than at compile time.
			journalentrydocumenttypeparamscollection = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Because enumeration throws, callers must loop with Count and Item instead of
			// foreach.
			throw new System.NotSupportedException();
		}
	}
}
