/*
 * Wraps an SAP Business One COM collection of inventory posting serial numbers behind the CylaLia
 * interface. Item and Add fetch a child COM object, wrap it with this instance as parent, and
 * record it in the inherited disposables list before calling Execute with the method name. Count
 * and the XML methods pass straight through to the COM object. DisposeImp releases the COM object
 * and clears the field.
 */
using System;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingSerialNumbers))]
	
	internal class InventoryPostingSerialNumbersSap : BaseCOMBridge, InventoryPostingSerialNumbers
{
		
		private  SAPbobsCOM.InventoryPostingSerialNumbers inventorypostingserialnumbers;
		
		private  string token;
		public SAPbobsCOM.InventoryPostingSerialNumbers OriginalSapObject
		{
			get
			{
				return this.inventorypostingserialnumbers;
			}
			private set
			{
				this.inventorypostingserialnumbers = value;
			}
		}
		
		public InventoryPostingSerialNumbersSap( SAPbobsCOM.InventoryPostingSerialNumbers __inventorypostingserialnumbers)
		{
			this.inventorypostingserialnumbers = __inventorypostingserialnumbers;
		}
		
		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}
		
		public int Count
		{
			get
			{
				return inventorypostingserialnumbers.Count;
			}
		}
		
		public InventoryPostingSerialNumber Item(object vtIndex)
		{
			dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingSerialNumber>(inventorypostingserialnumbers.Item(vtIndex), this);
			// The descriptor pairs the child wrapper with a delegate that repeats the same COM
			// Item call for the captured index.
			this.disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => inventorypostingserialnumbers.Item(vtIndex), NameMethod = "Item" });
			this.Execute(OriginalSapObject, "Item");
			return result;
		}
		
		public InventoryPostingSerialNumber Add()
		{
			dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingSerialNumber>(inventorypostingserialnumbers.Add(), this);
			// The stored delegate calls Add on the COM collection again each time it is invoked.
			this.disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => inventorypostingserialnumbers.Add(), NameMethod = "Add" });
			this.Execute(OriginalSapObject, "Add");
			return result;
		}
		
		public void ToXMLFile( string bstrFileName)
		{
			inventorypostingserialnumbers.ToXMLFile(bstrFileName);
			this.Execute(OriginalSapObject, "ToXMLFile");
		}
		
		public string ToXMLString()
		{
			return inventorypostingserialnumbers.ToXMLString();
		}
		
		public string GetXMLSchema()
		{
			return inventorypostingserialnumbers.GetXMLSchema();
		}
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			// Once this is null, any member that reaches the wrapped collection throws
			// NullReferenceException.
			this.OriginalSapObject = null;
		}
		
		public override object GetOriginalSapObject()
		{
			return this.inventorypostingserialnumbers;
		}
		
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion fails at runtime if newObject does not implement the SAP
			// interface.
			this.inventorypostingserialnumbers = (dynamic)newObject;
		}

		/// <summary>
		/// Enumeration is not supported, so callers have to loop over Count and Item instead.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
