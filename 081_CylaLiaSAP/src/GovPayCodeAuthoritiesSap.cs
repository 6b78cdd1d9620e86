/*
 * Wraps an SAP Business One DI API GovPayCodeAuthorities COM collection behind the library's
 * GovPayCodeAuthorities interface, forwarding each call to the held COM object. Item and Add wrap
 * the returned element and record it in the inherited disposables list, along with a delegate that
 * can fetch the COM value again. Most calls then pass the COM object and the method name to the
 * inherited Execute. Disposal releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.GovPayCodeAuthorities))]
	class GovPayCodeAuthoritiesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, GovPayCodeAuthorities, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		public SAPbobsCOM.GovPayCodeAuthorities OriginalSapObject
		{
			get
			{
				return govpaycodeauthorities;
			}
			private set
			{
				govpaycodeauthorities = value;
			}
		}
		SAPbobsCOM.GovPayCodeAuthorities govpaycodeauthorities;
		string token;
		public GovPayCodeAuthoritiesSap(SAPbobsCOM.GovPayCodeAuthorities __govpaycodeauthorities)
		{
			govpaycodeauthorities = __govpaycodeauthorities;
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
				return govpaycodeauthorities.Count;
			}
		}
		public CylaLia.BaseLayer.DI.GovPayCodeAuthority Item(object vtIndex)
		{
			// Each call registers a new descriptor, even for an index already fetched; the
			// delegate captures vtIndex so the same element can be read again.
			dynamic item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GovPayCodeAuthority>(govpaycodeauthorities.Item(vtIndex), this);
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = item,
				GetOriginSAPValueMethod = () => govpaycodeauthorities.Item(vtIndex),
				NameMethod = "Item"
			});
			Execute(OriginalSapObject, "Item");
			return item;
		}
		public CylaLia.BaseLayer.DI.GovPayCodeAuthority Add()
		{
			dynamic item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GovPayCodeAuthority>(govpaycodeauthorities.Add(), this);
			// The stored delegate calls Add on the collection again when it is invoked.
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = item,
				GetOriginSAPValueMethod = () => govpaycodeauthorities.Add(),
				NameMethod = "Add"
			});
			Execute(OriginalSapObject, "Add");
			return item;
		}
		public void ToXMLFile(string bstrFileName)
		{
			govpaycodeauthorities.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			// ToXMLString and GetXMLSchema forward directly and skip Execute.
			return govpaycodeauthorities.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return govpaycodeauthorities.GetXMLSchema();
		}
		public void Remove(object vtIndex)
		{
			govpaycodeauthorities.Remove(vtIndex);
			Execute(OriginalSapObject, "Remove");
		}
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Once cleared, any further member that uses the collection hits a null reference.
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return govpaycodeauthorities;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion fails at runtime if the object cannot convert to the COM
			// collection type.
			govpaycodeauthorities = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration is refused, so callers loop over Count with Item.
			throw new System.NotSupportedException();
		}
	}
}
