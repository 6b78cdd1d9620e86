/*
 * Adapts a SAPbobsCOM InventoryPostingCopyOption COM object to the CylaLia.BaseLayer.DI interface
 * by forwarding its members to one wrapped instance. Enum values are mapped in both directions
 * through Wrapper.ConvertEnum. After the SAP call returns, the XML loading and file-writing
 * methods also pass the COM object and their own method name to the base class Execute.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingCopyOption))]
	class InventoryPostingCopyOptionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingCopyOption
	{

		/// <summary>
		/// The one wrapped COM instance, which OriginalSapObject, GetOriginalSapObject and
		/// SetOriginalSapObject all read or replace.
		/// </summary>
		private SAPbobsCOM.InventoryPostingCopyOption inventorypostingcopyoption;
		/// <summary>
		/// Held only by this wrapper and never passed to the COM object.
		/// </summary>
		private string token;

		public SAPbobsCOM.InventoryPostingCopyOption OriginalSapObject
		{
			get { return inventorypostingcopyoption; }
			private set {inventorypostingcopyoption = value; }
		}

		public InventoryPostingCopyOptionSap(SAPbobsCOM.InventoryPostingCopyOption __inventorypostingcopyoption)
		{
			inventorypostingcopyoption = __inventorypostingcopyoption;
		}

		public string Token
		{
			get { return token; }
			set { token = value; }
		}

		public int BaseEntry
		{
			get { return inventorypostingcopyoption.BaseEntry; }
			set { inventorypostingcopyoption.BaseEntry = value; }
		}

		public CylaLia.BaseLayer.DI.InventoryPostingCopyOptionEnum CopyOption
		{
			get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.InventoryPostingCopyOptionEnum>(inventorypostingcopyoption.CopyOption); }
			set { inventorypostingcopyoption.CopyOption = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InventoryPostingCopyOptionEnum>(value); }
		}

		public void ToXMLFile(System.String bstrFileName)
		{
			inventorypostingcopyoption.ToXMLFile(bstrFileName);
			
			// The name passed here is "ToXMLFile", obtained by reflection; ToXMLString and
			// GetXMLSchema return without calling Execute.
			Execute(OriginalSapObject,System.Reflection.MethodBase.GetCurrentMethod().Name);
		}

		public System.String ToXMLString()
		{
			return inventorypostingcopyoption.ToXMLString();
			
		}

		public System.String GetXMLSchema()
		{
			return inventorypostingcopyoption.GetXMLSchema();
			
		}

		public void FromXMLFile(System.String bstrFileName)
		{
			inventorypostingcopyoption.FromXMLFile(bstrFileName);
			
			Execute(OriginalSapObject,System.Reflection.MethodBase.GetCurrentMethod().Name);
		}

		public void FromXMLString(System.String bstrXML)
		{
			inventorypostingcopyoption.FromXMLString(bstrXML);
			
			Execute(OriginalSapObject,System.Reflection.MethodBase.GetCurrentMethod().Name);
		}

		public override void DisposeImp()
		{
			// After release the field is null, so any later member that forwards to it throws a
			// NullReferenceException.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return inventorypostingcopyoption;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to runtime, so an incompatible object fails
			// here rather than at compile time.
			inventorypostingcopyoption = (dynamic)newObject;
		}

	}
}
