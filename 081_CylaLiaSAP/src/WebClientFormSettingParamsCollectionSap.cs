/*
 * Wraps an SAP Business One DI API collection of web client form setting parameters behind the
 * BaseLayer interface, forwarding each call to the held COM object. Item and Add wrap the returned
 * element through Wrapper.GetWrapper with this object as parent, record it in the inherited
 * disposables list with a lambda that fetches the raw value again, then call Execute with the
 * method name. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using WrapAttribute = CylaLia.SAP.Wrapper.WrapsAttribute;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientFormSettingParamsCollection))]
    internal class WebClientFormSettingParamsCollectionSap : BaseCOMBridge, BaseLayer.DI.WebClientFormSettingParamsCollection
    {
        /// <summary>
        /// DisposeImp sets this to null, so the wrapper must not be used after disposal.
        /// </summary>
        private SAPbobsCOM.WebClientFormSettingParamsCollection webclientformsettingparamscollection;

        public new SAPbobsCOM.WebClientFormSettingParamsCollection OriginalSapObject
        {
            get => webclientformsettingparamscollection;
            private set => webclientformsettingparamscollection = value;
        }

        public WebClientFormSettingParamsCollectionSap(SAPbobsCOM.WebClientFormSettingParamsCollection __webclientformsettingparamscollection)
        {
            webclientformsettingparamscollection = __webclientformsettingparamscollection;
        }

        /// <summary>
        /// Token is held only on the wrapper and never passed to the COM collection.
        /// </summary>
        private string stz;

        public string Token
        {
            get => stz;
            set => stz = value;
        }

        public int Count
        {
            get => webclientformsettingparamscollection.Count;
        }

        /// <summary>
        /// Enumeration is not supported, so callers iterate with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }

        public BaseLayer.DI.WebClientFormSettingParams Item(object vtIndex)
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientFormSettingParams>(webclientformsettingparamscollection.Item(vtIndex), this);
            // The lambda captures vtIndex, so it re-reads the same position, not whatever element
            // is current later.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => webclientformsettingparamscollection.Item(vtIndex), NameMethod = nameof(Item) });
            Execute(OriginalSapObject, nameof(Item));
            return ret;
        }

        public BaseLayer.DI.WebClientFormSettingParams Add()
        {
            // Each call creates a new element in the underlying collection.
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientFormSettingParams>(webclientformsettingparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => webclientformsettingparamscollection.Add(), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientformsettingparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema skip the Execute call.
        /// </summary>
        public string ToXMLString()
        {
            var ret = webclientformsettingparamscollection.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            var ret = webclientformsettingparamscollection.GetXMLSchema();
            return ret;
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            return;
        }

        public override object GetOriginalSapObject()
        {
            return webclientformsettingparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object of another type throws a
            // RuntimeBinderException.
            this.webclientformsettingparamscollection = (dynamic)newObject;
        }
    }
}
