/*
 * Wraps an SAP Business One DI API collection of web client variant chart sizes behind the
 * BaseLayer.DI interface, forwarding each call to the held COM object. Item and Add pass the
 * returned COM element to Wrapper.GetWrapper with this bridge as parent. They then record the
 * wrapper in the inherited disposables list with a lambda that repeats the same COM call, tagged
 * by method name. Item, Add, ToXMLFile and Remove are followed by Execute with the method name,
 * while ToXMLString and GetXMLSchema are not. After DisposeImp releases the COM object, every
 * forwarding member dereferences null.
 */
using System;
using SAPbobsCOM;

using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
   [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantMChartSizeCollection))]
   internal class WebClientVariantMChartSizeCollectionSap : BaseCOMBridge, BaseLayer.DI.WebClientVariantMChartSizeCollection
   {
      private SAPbobsCOM.WebClientVariantMChartSizeCollection webclientvariantmchartsizecollection;
      /// <summary>
      /// The private setter lets DisposeImp clear the reference once the COM object has been
      /// released.
      /// </summary>
      public SAPbobsCOM.WebClientVariantMChartSizeCollection OriginalSapObject { get { return webclientvariantmchartsizecollection; } private set { webclientvariantmchartsizecollection = value; } }

      public WebClientVariantMChartSizeCollectionSap(SAPbobsCOM.WebClientVariantMChartSizeCollection __webclientvariantmchartsizecollection)
      {
         webclientvariantmchartsizecollection = __webclientvariantmchartsizecollection;
      }

      private string token; public string Token { get { return token; } set { token = value; } }

      public int Count { get { return webclientvariantmchartsizecollection.Count; } }

      public BaseLayer.DI.WebClientVariantMChartSize Item(object vtIndex)
      {
         object __item = webclientvariantmchartsizecollection.Item(vtIndex);
         BaseLayer.DI.WebClientVariantMChartSize result = Wrapper.Wrapper.GetWrapper(__item, this);

         // The lambda captures vtIndex, so a later re-fetch addresses the same index or key the
         // caller passed in.
         this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return webclientvariantmchartsizecollection.Item(vtIndex); }, NameMethod = "Item" });

         Execute(OriginalSapObject, "Item");
         return result;
      }

      public BaseLayer.DI.WebClientVariantMChartSize Add()
      {
         object __result = webclientvariantmchartsizecollection.Add();
         BaseLayer.DI.WebClientVariantMChartSize result = Wrapper.Wrapper.GetWrapper(__result, this);

         this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return webclientvariantmchartsizecollection.Add(); }, NameMethod = "Add" });

         Execute(OriginalSapObject, "Add");
         return result;
      }

      public void ToXMLFile(string bstrFileName)
      {
         webclientvariantmchartsizecollection.ToXMLFile(bstrFileName);

         Execute(OriginalSapObject, "ToXMLFile");
      }

      public string ToXMLString()
      {
         string result = webclientvariantmchartsizecollection.ToXMLString();

         return result;
      }

      public string GetXMLSchema()
      {
         string result = webclientvariantmchartsizecollection.GetXMLSchema();

         return result;
      }

      public void Remove(object vtIndex)
      {
         webclientvariantmchartsizecollection.Remove(vtIndex);

         Execute(OriginalSapObject, "Remove");
      }

      public override void DisposeImp()
      {
         CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
         OriginalSapObject = null;
      }

      public override object GetOriginalSapObject()
      {
         object result = webclientvariantmchartsizecollection;
         return result;
      }

      public override void SetOriginalSapObject(object newObject)
      {
         // The dynamic cast defers the type check to run time, so an object that does not convert
         // to the wrapped COM type fails here rather than at compile time.
         webclientvariantmchartsizecollection = (dynamic)newObject;
      }

      public System.Collections.IEnumerator GetEnumerator()
      {
          // Enumeration is not supported, so callers iterate with Count and Item instead.
          throw new System.NotSupportedException();
      }
   }
}
