/*
 * Forwards line selection and deletion to a wrapped item warehouse COM object, then reports each
 * call by name through Execute, and also releases or swaps that wrapped object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using System;

// Resharper disable All
#pragma warning disable 108,114,618

namespace CylaLia.SAP
{
	internal partial class ItemWarehouseInfoSap : BaseCOMBridge, ItemWarehouseInfo
	{
		public void SetCurrentLine(int LineNum)
		{
			itemwarehouseinfo.SetCurrentLine(LineNum);
			Execute(OriginalSapObject, "SetCurrentLine");
		}

		public void Delete()
		{
			itemwarehouseinfo.Delete();
			Execute(OriginalSapObject, "Delete");
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Clearing the field after release stops this wrapper from keeping the freed COM
			// reference.
			OriginalSapObject = null;
		}

		public override System.Object GetOriginalSapObject()
		{
			return itemwarehouseinfo;
		}

		public override void SetOriginalSapObject(System.Object newObject)
		{
			// Casting to dynamic makes later member calls on the new object bind at run time.
			itemwarehouseinfo = (dynamic)newObject;
		}
	}
}
#pragma warning restore 108,114,618
// Resharper restore All
