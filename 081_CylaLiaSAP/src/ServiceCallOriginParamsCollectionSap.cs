/*
 * Exposes a SAPbobsCOM ServiceCallOriginParamsCollection through the
 * ServiceCallOriginParamsCollection interface by forwarding count, enumeration, indexing, adding
 * and XML export to the held COM object. Item and Add wrap each returned element with
 * Wrapper.GetWrapper, passing this bridge as the parent, then record it in the inherited
 * disposables list and call Execute. DisposeImp releases the COM object, and the base class can
 * read or replace it through Get/SetOriginalSapObject.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer.DI;
    using Wrapper;


    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallOriginParamsCollection))]
    class ServiceCallOriginParamsCollectionSap : BaseCom.BaseCOMBridge, ServiceCallOriginParamsCollection
    {
        private SAPbobsCOM.ServiceCallOriginParamsCollection servicecalloriginparamscollection;
        /// <summary>
        /// Only stored and returned here; no COM call below reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.ServiceCallOriginParamsCollection OriginalSapObject { get => servicecalloriginparamscollection; private set => servicecalloriginparamscollection = value; }

        public ServiceCallOriginParamsCollectionSap(
            SAPbobsCOM.ServiceCallOriginParamsCollection __servicecalloriginparamscollection)
        {
            servicecalloriginparamscollection = __servicecalloriginparamscollection;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }
        public int Count => servicecalloriginparamscollection.Count;

        /// <summary>
        /// Yields the raw COM elements, not wrapped ServiceCallOriginParams.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return servicecalloriginparamscollection.GetEnumerator();
        }

        public ServiceCallOriginParams Item(object vtIndex)
        {
            ServiceCallOriginParams _result;

            {
                var _value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallOriginParams>(servicecalloriginparamscollection.Item(vtIndex), this);
                // The descriptor's lambda fetches the element from the COM collection again with
                // the same vtIndex rather than holding the wrapped value.
                disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _value, GetOriginSAPValueMethod = () => servicecalloriginparamscollection.Item(vtIndex), NameMethod = nameof(Item) });
                Execute(OriginalSapObject, nameof(Item));
                _result = _value;
            }
            return _result;
        }

        public ServiceCallOriginParams Add()
        {
            ServiceCallOriginParams _result;

            {
                var _value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallOriginParams>(servicecalloriginparamscollection.Add(), this);
                // Each time this lambda runs it calls Add on the COM collection again.
                disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _value, GetOriginSAPValueMethod = () => servicecalloriginparamscollection.Add(), NameMethod = nameof(Add) });
                Execute(OriginalSapObject, nameof(Add));
                _result = _value;
            }
            return _result;
        }

        public void ToXMLFile(string bstrFileName)
        {

            servicecalloriginparamscollection.ToXMLFile(bstrFileName);
            // Execute follows the export, while ToXMLString and GetXMLSchema return without
            // calling it.
            Execute(OriginalSapObject, nameof(ToXMLFile));

        }

        public string ToXMLString()
        {
            string _result = servicecalloriginparamscollection.ToXMLString();

            return _result;
        }

        public string GetXMLSchema()
        {
            string _result = servicecalloriginparamscollection.GetXMLSchema();

            return _result;
        }
        public override void DisposeImp()
        {

            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After disposal every forwarding member dereferences null and throws.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return servicecalloriginparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws
            // here.
            this.servicecalloriginparamscollection = (dynamic)newObject;
        }
    }
}
