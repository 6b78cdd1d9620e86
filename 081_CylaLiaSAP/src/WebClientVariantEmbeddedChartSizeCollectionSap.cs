/*
 * Wraps a SAPbobsCOM web client variant embedded chart size collection behind the CylaLia DI
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned element
 * through Wrapper.GetWrapper with this instance as parent, then record a DisposeDecriptor and call
 * Execute with the method name. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantEmbeddedChartSizeCollection))]
	internal class WebClientVariantEmbeddedChartSizeCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSizeCollection, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{
	    /// <summary>
	    /// Raw COM collection that every member reads; it is null after DisposeImp, so later calls
	    /// throw NullReferenceException.
	    /// </summary>
	    private SAPbobsCOM.WebClientVariantEmbeddedChartSizeCollection webclientvariantembeddedchartsizecollection;

		public SAPbobsCOM.WebClientVariantEmbeddedChartSizeCollection OriginalSapObject
        {
            get
            {
                return webclientvariantembeddedchartsizecollection;
            }
            private set
            {
                webclientvariantembeddedchartsizecollection = value;
            }
        }

		private string token;

		public WebClientVariantEmbeddedChartSizeCollectionSap(SAPbobsCOM.WebClientVariantEmbeddedChartSizeCollection __webclientvariantembeddedchartsizecollection)
        {
            webclientvariantembeddedchartsizecollection = __webclientvariantembeddedchartsizecollection;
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
                return webclientvariantembeddedchartsizecollection.Count;
            }
        }

		public CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSize Item(object vtIndex)
        {
            // The element is wrapped and typed as dynamic, then returned as the CylaLia interface,
            // so the conversion is checked at run time.
            dynamic obj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartSize>(webclientvariantembeddedchartsizecollection.Item(vtIndex), this);
            // The descriptor keeps the wrapper plus a lambda that repeats the same COM Item call
            // with the captured index.
            disposables.Add(new DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => webclientvariantembeddedchartsizecollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return obj;
        }

		public CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSize Add()
        {
            dynamic obj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartSize>(webclientvariantembeddedchartsizecollection.Add(), this);
            // As with Item, the stored lambda repeats the COM Add call rather than holding the
            // element just created.
            disposables.Add(new DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => webclientvariantembeddedchartsizecollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return obj;
        }

		public void ToXMLFile(string bstrFileName)
        {
            webclientvariantembeddedchartsizecollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

		public string ToXMLString()
        {
            // Returns the COM result directly; unlike Item, Add, ToXMLFile and Remove, no Execute
            // call follows.
            return webclientvariantembeddedchartsizecollection.ToXMLString();
        }

		public string GetXMLSchema()
        {
            return webclientvariantembeddedchartsizecollection.GetXMLSchema();
        }

		public void Remove(object vtIndex)
        {
            webclientvariantembeddedchartsizecollection.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

		public override void DisposeImp()
        {
            // The release comes before the reference is cleared, because clearing it first would
            // leave nothing to release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

		public override object GetOriginalSapObject()
        {
            return webclientvariantembeddedchartsizecollection;
        }

		public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast makes the conversion happen at run time, so an object of the wrong
            // type fails here and not at compile time.
            webclientvariantembeddedchartsizecollection = (dynamic)newObject;
        }

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration always throws, so callers must use Count and Item instead.
			throw new System.NotSupportedException();
		}
	}
}
