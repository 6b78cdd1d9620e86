/*
 * Wraps a SAPbobsCOM collection of blanket agreement item lines behind the CylaLia.BaseLayer.DI
 * interface and forwards each call to the held COM object. Item and Add wrap the returned line
 * through Wrapper.GetWrapper with this object as parent. They also record a DisposeDecriptor whose
 * lambda can fetch the SAP line again. Item, Add, Remove and ToXMLFile then call Execute with the
 * method name, while Count and the XML string readers do not. DisposeImp releases the COM object
 * and clears the reference.
 */
using System;
using System.Collections.Generic;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreements_ItemsLines))]
	class BlanketAgreements_ItemsLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLines
	{

		private SAPbobsCOM.BlanketAgreements_ItemsLines blanketagreements_itemslines { get; set; }
		public SAPbobsCOM.BlanketAgreements_ItemsLines OriginalSapObject
		{
			get
			{
				return this.blanketagreements_itemslines;
			}
			private set
			{
				this.blanketagreements_itemslines = value;
			}

		}
		public BlanketAgreements_ItemsLinesSap(SAPbobsCOM.BlanketAgreements_ItemsLines __blanketagreements_itemslines)
		{
			this.blanketagreements_itemslines = __blanketagreements_itemslines;
		}
		string token;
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
				return this.blanketagreements_itemslines.Count;
			}
		}

		public CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLine Item(Object vtIndex)
		{
			object retValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreements_ItemsLine>((this.blanketagreements_itemslines.Item(vtIndex)), this);
			// The lambda captures vtIndex, so running it again fetches the line at that same index
			// from the collection as it is at that time.
			this.disposables.Add(new DisposeDecriptor() { BaseObject = retValue, GetOriginSAPValueMethod = () => { return blanketagreements_itemslines.Item(vtIndex); }, NameMethod = "Item" });
			Execute(OriginalSapObject, "Item");
			return (CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLine)retValue;
		}

		public CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLine Add()
		{
			object retValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreements_ItemsLine>((this.blanketagreements_itemslines.Add()), this);
			// Unlike Item's lambda, running this one calls Add again, so it yields a newly
			// appended line.
			this.disposables.Add(new DisposeDecriptor() { BaseObject = retValue, GetOriginSAPValueMethod = () => { return blanketagreements_itemslines.Add(); }, NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");
			return (CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLine)retValue;
		}

		public void ToXMLFile(string bstrFileName)
		{
			this.blanketagreements_itemslines.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			string retValue = this.blanketagreements_itemslines.ToXMLString();			
			return retValue;
		}

		public string GetXMLSchema()
		{
			string retValue = this.blanketagreements_itemslines.GetXMLSchema();			
			return retValue;
		}

		public void Remove(Object vtIndex)
		{
			this.blanketagreements_itemslines.Remove(vtIndex);
			Execute(OriginalSapObject, "Remove");
		}
		public override void DisposeImp()
		{
			// After this, every forwarding member dereferences the cleared field, so the wrapper
			// must not be used again.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			object retValue = this.blanketagreements_itemslines;
			return retValue;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// A non-null object of another type throws InvalidCastException here, and null is
			// stored as is.
			this.blanketagreements_itemslines = (SAPbobsCOM.BlanketAgreements_ItemsLines)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration is unsupported, so callers iterate with Count and Item instead.
			throw new System.NotSupportedException();
		}
	}
}
