/*
 * Exposes an SAP Business One DI API collection of sales opportunity interest setup parameters
 * through the CylaLia interface by forwarding count, item lookup, adding and XML export to one
 * held COM object. Item and Add wrap each returned element with Wrapper.GetWrapper, passing this
 * as parent. They then record it in the inherited disposables list and call Execute with the
 * operation name. Every member works on the same COM reference, which SetOriginalSapObject can
 * swap and DisposeImp releases.
 */
namespace CylaLia.SAP
{
	using System;
	using Microsoft.VisualBasic.CompilerServices;
	using CylaLia.BaseLayer;
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;

	using CylaLia.SAP.Wrapper;

	[Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunityInterestSetupParamsCollection))]
	internal class SalesOpportunityInterestSetupParamsCollectionSap : BaseCOMBridge, SalesOpportunityInterestSetupParamsCollection, IDisposable, IBaseSap
	{
		/// <summary>
		/// The live COM collection every member forwards to; set by the constructor, replaced by
		/// SetOriginalSapObject and cleared by DisposeImp.
		/// </summary>
		private SAPbobsCOM.SalesOpportunityInterestSetupParamsCollection salesopportunityinterestsetupparamscollection;

		/// <summary>
		/// Stored and returned unchanged; nothing in this class reads it.
		/// </summary>
		private string tokenValue;

		public SAPbobsCOM.SalesOpportunityInterestSetupParamsCollection OriginalSapObject
		{
			get
			{
				return salesopportunityinterestsetupparamscollection;
			}
			private set
			{
				salesopportunityinterestsetupparamscollection = value;
			}
		}

		public SalesOpportunityInterestSetupParamsCollectionSap(SAPbobsCOM.SalesOpportunityInterestSetupParamsCollection __salesopportunityinterestsetupparamscollection)
		{
			salesopportunityinterestsetupparamscollection = __salesopportunityinterestsetupparamscollection;
		}

		public string Token
		{
			get
			{
				return tokenValue;
			}
			set
			{
				tokenValue = value;
			}
		}

		public int Count
		{
			get
			{
				return salesopportunityinterestsetupparamscollection.Count;
			}
		}

		public SalesOpportunityInterestSetupParams Item(object vtIndex)
		{
			object object_;
			SalesOpportunityInterestSetupParams salesOpportunityInterestSetupParams;
			object_ = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityInterestSetupParams>(salesopportunityinterestsetupparamscollection.Item(vtIndex), this);
			// The descriptor holds the wrapper and a lambda that repeats Item(vtIndex) on whatever
			// the field holds when it runs, with vtIndex captured by the closure.
			disposables.Add(new DisposeDecriptor() { BaseObject=object_,GetOriginSAPValueMethod=(() => salesopportunityinterestsetupparamscollection.Item(vtIndex)),NameMethod="Item" });
			Execute(OriginalSapObject, "Item");
			salesOpportunityInterestSetupParams = (SalesOpportunityInterestSetupParams)object_;
			return salesOpportunityInterestSetupParams;
		}

		public SalesOpportunityInterestSetupParams Add()
		{
			object object_;
			SalesOpportunityInterestSetupParams salesOpportunityInterestSetupParams;
			object_ = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityInterestSetupParams>(salesopportunityinterestsetupparamscollection.Add(), this);
			// Same descriptor pattern as Item, except that the stored lambda calls Add on the
			// collection.
			disposables.Add(new DisposeDecriptor() { BaseObject=object_,GetOriginSAPValueMethod=(() => salesopportunityinterestsetupparamscollection.Add()),NameMethod="Add" });
			Execute(OriginalSapObject, "Add");
			salesOpportunityInterestSetupParams = (SalesOpportunityInterestSetupParams)object_;
			return salesOpportunityInterestSetupParams;
		}

		public void ToXMLFile(string bstrFileName)
		{
			salesopportunityinterestsetupparamscollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		/// <summary>
		/// Unlike ToXMLFile, this and GetXMLSchema return the COM result without calling Execute.
		/// </summary>
		public string ToXMLString()
		{
			string result;
			result=salesopportunityinterestsetupparamscollection.ToXMLString();
			return result;
		}

		public string GetXMLSchema()
		{
			string result;
			result=salesopportunityinterestsetupparamscollection.GetXMLSchema();
			return result;
		}

		public override void DisposeImp()
		{
			// After the release the field is null, so Count, Item, Add and the XML methods cannot
			// be used until SetOriginalSapObject supplies a new object.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			object result;
			result=salesopportunityinterestsetupparamscollection;
			return result;
		}

		public override void SetOriginalSapObject(Object newObject)
		{
			// The dynamic cast moves the type check to runtime, so a wrong object type fails here
			// at assignment.
			this.salesopportunityinterestsetupparamscollection = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
