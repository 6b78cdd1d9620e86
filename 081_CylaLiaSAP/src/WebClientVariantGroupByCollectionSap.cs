/*
 * Wraps a SAP Business One DI API WebClientVariantGroupByCollection COM object behind the CylaLia
 * interface and forwards each call to the held object. Item and Add wrap the returned COM element,
 * record it in disposables with a delegate that can fetch it again, and then call Execute with the
 * operation name. ToXMLFile and Remove also call Execute, but ToXMLString and GetXMLSchema do not.
 * DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;


namespace CylaLia.SAP
{
    [global::CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.WebClientVariantGroupByCollection))]
    class WebClientVariantGroupByCollectionSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.WebClientVariantGroupByCollection, System.IDisposable, IBaseSap
    {
        private global::SAPbobsCOM.WebClientVariantGroupByCollection webclientvariantgroupbycollection;
        /// <summary>
        /// Only stored and returned through Token; no shown member passes it to the SAP object.
        /// </summary>
        string token;
        public SAPbobsCOM.WebClientVariantGroupByCollection OriginalSapObject { get => webclientvariantgroupbycollection; private set => webclientvariantgroupbycollection = value; }

		public WebClientVariantGroupByCollectionSap(SAPbobsCOM.WebClientVariantGroupByCollection __webclientvariantgroupbycollection)
		{
			webclientvariantgroupbycollection = __webclientvariantgroupbycollection;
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

		public int Count => webclientvariantgroupbycollection.Count;

		public WebClientVariantGroupBy Item(object vtIndex)
		{
			// The delegate repeats Item with the same vtIndex, so the descriptor can fetch the
			// element again from the collection instead of keeping the first COM reference.
			dynamic __value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantGroupBy>(webclientvariantgroupbycollection.Item(vtIndex), this); disposables.Add(new DisposeDecriptor() { BaseObject = __value, GetOriginSAPValueMethod = () => { return webclientvariantgroupbycollection.Item(vtIndex); }, NameMethod = "Item", }); Execute(OriginalSapObject, "Item"); return __value;
		}

		public WebClientVariantGroupBy Add()
		{
			// The stored delegate calls Add again instead of returning the element created here.
			dynamic __value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantGroupBy>(webclientvariantgroupbycollection.Add(), this); disposables.Add(new DisposeDecriptor() { BaseObject = __value, GetOriginSAPValueMethod = () => { return webclientvariantgroupbycollection.Add(); }, NameMethod = "Add", }); Execute(OriginalSapObject, "Add"); return __value;
		}

		public void ToXMLFile(string bstrFileName)
		{
			webclientvariantgroupbycollection.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			string _return_value = webclientvariantgroupbycollection.ToXMLString(); return _return_value;
		}

		public string GetXMLSchema()
		{
			string _return_value = webclientvariantgroupbycollection.GetXMLSchema(); return _return_value;
		}

		public void Remove(object vtIndex)
		{
			webclientvariantgroupbycollection.Remove(vtIndex); Execute(OriginalSapObject, "Remove");
		}

		public override void DisposeImp()
		{
			// The reference is cleared after the release, so the collection cannot be used through
			// this wrapper afterwards.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return webclientvariantgroupbycollection;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast converts at runtime, so an object of another COM type fails here
			// rather than at compile time.
			webclientvariantgroupbycollection = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Elements are reached only through Count and Item, because enumeration always throws.
			throw new System.NotSupportedException();
		}
	}
}
