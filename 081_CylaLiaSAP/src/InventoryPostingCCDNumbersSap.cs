using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingCCDNumbers))]
	internal class InventoryPostingCCDNumbersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingCCDNumbers, IDisposable, IBaseSap
	{
		private SAPbobsCOM.InventoryPostingCCDNumbers inventorypostingccdnumbers;

		private string token;

		public SAPbobsCOM.InventoryPostingCCDNumbers OriginalSapObject
		{
			get
			{
				return inventorypostingccdnumbers;
			}
			private set
			{
				inventorypostingccdnumbers = value;
			}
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

		public int Count
		{
			get
			{
				return inventorypostingccdnumbers.Count;
			}
		}

		public InventoryPostingCCDNumbersSap(SAPbobsCOM.InventoryPostingCCDNumbers __inventorypostingccdnumbers)
		{
			inventorypostingccdnumbers = __inventorypostingccdnumbers;
		}

		/// <summary>
		/// Each call makes a new wrapper and a new disposables entry, so reading the same index
		/// twice records two descriptors.
		/// </summary>
		public InventoryPostingCCDNumber Item(object vtIndex)
		{
			dynamic obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingCCDNumber>(inventorypostingccdnumbers.Item(vtIndex), this);
			// The descriptor keeps a lambda that re-reads the same index from the current COM
			// object, not a stored reference.
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = obj,
				GetOriginSAPValueMethod = () => inventorypostingccdnumbers.Item(vtIndex),
				NameMethod = "Item"
			});
			Execute(OriginalSapObject, "Item");
			return obj;
		}

		public InventoryPostingCCDNumber Add()
		{
			// The wrapper is created from the new line's COM object, which is returned as the
			// caller's handle to fill in.
			dynamic val = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingCCDNumber>(inventorypostingccdnumbers.Add(), this);
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = val,
				GetOriginSAPValueMethod = () => inventorypostingccdnumbers.Add(),
				NameMethod = "Add"
			});
			Execute(OriginalSapObject, "Add");
			return val;
		}

		public void ToXMLFile(string bstrFileName)
		{
			inventorypostingccdnumbers.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		/// <summary>
		/// Returns the COM result directly, without calling Execute as ToXMLFile does.
		/// </summary>
		public string ToXMLString()
		{
			return inventorypostingccdnumbers.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return inventorypostingccdnumbers.GetXMLSchema();
		}

		public override void DisposeImp()
		{
			// After this, Count, Item and the other members dereference null and throw
			// NullReferenceException.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return inventorypostingccdnumbers;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked only at runtime; an object of another type throws
			// there.
			inventorypostingccdnumbers = (dynamic)newObject;
		}

		/// <summary>
		/// Enumeration is not supported; callers walk the lines with Count and Item instead.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
