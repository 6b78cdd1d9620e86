/*
 * Wraps a SAP Business One DI API PM_DocumentsCollection COM object behind the CylaLia interface
 * and forwards count, item access, add and XML export to it. Item and Add wrap each returned
 * element and record it in the inherited disposables list, then report the method name through
 * Execute. DisposeImp releases the COM object and clears the reference, so the wrapper cannot be
 * used after disposal.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.PM_DocumentsCollection))]
	internal class PM_DocumentsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PM_DocumentsCollection, IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		private SAPbobsCOM.PM_DocumentsCollection pm_documentscollection;
		public SAPbobsCOM.PM_DocumentsCollection OriginalSapObject
		{
			get{return pm_documentscollection;}
			private set{pm_documentscollection = value;}
		}
		public PM_DocumentsCollectionSap(SAPbobsCOM.PM_DocumentsCollection __pm_documentscollection)
		{
			pm_documentscollection = __pm_documentscollection;
		}
		private string token;
		public string Token
		{
			get{return token;}
			set{token = value;}
		}
		public Int32 Count
		{
			get{return pm_documentscollection.Count;}
		}
		public CylaLia.BaseLayer.DI.PM_DocumentData Item(object vtIndex)
		{
			var resultObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_DocumentData>(pm_documentscollection.Item(vtIndex), this);
			// The descriptor's lambda repeats the same Item call with the captured index, which
			// lets it read the raw element again.
			disposables.Add(new DisposeDecriptor(){BaseObject = resultObject, GetOriginSAPValueMethod = () => { return pm_documentscollection.Item(vtIndex); }, NameMethod="Item"});
			Execute(OriginalSapObject, "Item");
			return resultObject;
		}
		public CylaLia.BaseLayer.DI.PM_DocumentData Add()
		{
			var resultObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_DocumentData>(pm_documentscollection.Add(), this);
			disposables.Add(new DisposeDecriptor(){BaseObject = resultObject, GetOriginSAPValueMethod = () => { return pm_documentscollection.Add(); }, NameMethod="Add"});
			Execute(OriginalSapObject, "Add");
			return resultObject;
		}
		public void ToXMLFile(string bstrFileName)
		{
			pm_documentscollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			// ToXMLString and GetXMLSchema return their results directly, without the Execute call
			// that the other members make.
			var result = pm_documentscollection.ToXMLString();
			return result;
		}
		public string GetXMLSchema()
		{
			var result = pm_documentscollection.GetXMLSchema();
			return result;
		}
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject(){var result = pm_documentscollection; return result;}
		/// <summary>
		/// The cast throws InvalidCastException if the object is not a PM_DocumentsCollection.
		/// </summary>
		public override void SetOriginalSapObject(object newObject){pm_documentscollection = (SAPbobsCOM.PM_DocumentsCollection)newObject;}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration always throws, so elements are reached only through Count and Item.
			throw new System.NotSupportedException();
		}
	}
}
