/*
 * Wraps a COM collection of blanket agreement detail lines behind the DI interface and forwards
 * each call to the held COM object. Item and Add wrap the returned line with this as its parent
 * and record it in the disposables list. Mutating calls then pass their method name to Execute,
 * while the XML reads return directly. DisposeImp releases the COM object and clears the
 * reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Diagnostics = System.Diagnostics;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreements_DetailsLines))]
	internal class BlanketAgreements_DetailsLinesSap : BaseCOMBridge, BaseLayer.DI.BlanketAgreements_DetailsLines
	{
		/// <summary>
		/// Every member reads this field. SetOriginalSapObject can replace it, and it is null after
		/// DisposeImp.
		/// </summary>
		private SAPbobsCOM.BlanketAgreements_DetailsLines blanketagreements_detailslines;

		[Diagnostics.Contracts.Pure]
		public SAPbobsCOM.BlanketAgreements_DetailsLines OriginalSapObject { get => blanketagreements_detailslines; private set => blanketagreements_detailslines = value; }

		public BlanketAgreements_DetailsLinesSap(SAPbobsCOM.BlanketAgreements_DetailsLines __blanketagreements_detailslines) => blanketagreements_detailslines = __blanketagreements_detailslines;

		private string token;
		public string Token { get => token; set => token = value; }

		[Diagnostics.Contracts.Pure]
		public int Count => blanketagreements_detailslines.Count;

		[Diagnostics.Contracts.Pure]
		public BaseLayer.DI.BlanketAgreements_DetailsLine Item(object vtIndex)
		{
			// vtIndex goes straight to the COM Item call, and the returned line is wrapped with
			// this collection as its parent.
			dynamic apg = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreements_DetailsLine>(blanketagreements_detailslines.Item(vtIndex), this);
			// The descriptor keeps the method name and a delegate that re-reads the same index
			// from whatever COM object the field holds at call time.
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = apg,
				GetOriginSAPValueMethod = () => blanketagreements_detailslines.Item(vtIndex),
				NameMethod = nameof(Item)
			});
			Execute(OriginalSapObject, nameof(Item));
			return apg;
		}

		[Diagnostics.Contracts.Pure]
		public BaseLayer.DI.BlanketAgreements_DetailsLine Add()
		{
			dynamic apg = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreements_DetailsLine>(blanketagreements_detailslines.Add(), this);
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = apg,
				GetOriginSAPValueMethod = () => blanketagreements_detailslines.Add(),
				NameMethod = nameof(Add)
			});
			Execute(OriginalSapObject, nameof(Add));
			return apg;
		}

		public void ToXMLFile(string bstrFileName)
		{
			blanketagreements_detailslines.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, nameof(ToXMLFile));
		}

		[Diagnostics.Contracts.Pure]
		public string ToXMLString()
		{
			var result = blanketagreements_detailslines.ToXMLString();
			return result;
		}

		[Diagnostics.Contracts.Pure]
		public string GetXMLSchema()
		{
			var result = blanketagreements_detailslines.GetXMLSchema();
			return result;
		}

		public void Remove(object vtIndex)
		{
			blanketagreements_detailslines.Remove(vtIndex);
			Execute(OriginalSapObject, nameof(Remove));
		}

		public override void DisposeImp()
		{
			// The property is set to null after release, so GetOriginalSapObject returns null
			// afterwards.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return blanketagreements_detailslines;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast converts newObject to the COM interface at run time, so an object
			// of another type fails here.
			blanketagreements_detailslines = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
