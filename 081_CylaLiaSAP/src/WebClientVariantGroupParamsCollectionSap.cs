/*
 * Wraps a SAP Business One COM collection of web client variant group parameters behind the
 * CylaLia interface and forwards each member to the held COM object. Item and Add wrap the
 * returned COM element with this instance as parent, record a descriptor for it in the inherited
 * disposables list, and then report the call name to base.Execute. DisposeImp releases the COM
 * object and clears the field, so the wrapper should not be used after disposal.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using System;

    /// <summary>
    /// The attribute ties this class to the SAP COM type it wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantGroupParamsCollection))]
    internal class WebClientVariantGroupParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantGroupParamsCollection, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.WebClientVariantGroupParamsCollection webclientvariantgroupparamscollection;
        private string token;

        public SAPbobsCOM.WebClientVariantGroupParamsCollection OriginalSapObject
        {
            get { return webclientvariantgroupparamscollection; }
            private set { webclientvariantgroupparamscollection = value; }
        }

        public WebClientVariantGroupParamsCollectionSap(SAPbobsCOM.WebClientVariantGroupParamsCollection __webclientvariantgroupparamscollection)
        {
            webclientvariantgroupparamscollection = __webclientvariantgroupparamscollection;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return webclientvariantgroupparamscollection.Count; }
        }

        public CylaLia.BaseLayer.DI.WebClientVariantGroupParams Item(object vtIndex)
        {
            // The COM Item call runs first, and the descriptor's lambda repeats it with the same
            // vtIndex, so the base class can obtain the element again without keeping the raw COM
            // reference.
            dynamic __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantGroupParams>(webclientvariantgroupparamscollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = __result,
                GetOriginSAPValueMethod = () => webclientvariantgroupparamscollection.Item(vtIndex),
                NameMethod = "Item"
            });
            base.Execute(OriginalSapObject, "Item");
            return __result;
        }

        public CylaLia.BaseLayer.DI.WebClientVariantGroupParams Add()
        {
            // The new element is wrapped at once and, like Item, recorded in disposables under its
            // method name.
            dynamic __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantGroupParams>(webclientvariantgroupparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = __result,
                GetOriginSAPValueMethod = () => webclientvariantgroupparamscollection.Add(),
                NameMethod = "Add"
            });
            base.Execute(OriginalSapObject, "Add");
            return __result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantgroupparamscollection.ToXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike Item, Add and ToXMLFile, this member and GetXMLSchema return the COM result
            // directly without calling base.Execute.
            string __result = webclientvariantgroupparamscollection.ToXMLString();
            return __result;
        }

        public string GetXMLSchema()
        {
            string __result = webclientvariantgroupparamscollection.GetXMLSchema();
            return __result;
        }

        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, because releasing needs the
            // live reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object __result = webclientvariantgroupparamscollection;
            return __result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion defers the type check to run time, so an object of the wrong
            // type fails at this assignment.
            webclientvariantgroupparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws; iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
