/*
 * Exposes an SAPbobsCOM.CountriesParams COM collection through the
 * CylaLia.BaseLayer.DI.CountriesParams interface by forwarding each call to the wrapped object.
 * Item and Add wrap the returned child with Wrapper.GetWrapper, passing this bridge as its parent.
 * They record the child in the inherited disposables list, then call Execute with the method name.
 * ToXMLString and GetXMLSchema only forward and skip Execute. DisposeImp releases the COM object
 * and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CountriesParams))]
    [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance | MulticastAttributes.InstanceConstructor | MulticastAttributes.InstanceFinalizer)]
    internal class CountriesParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CountriesParams, System.IDisposable, IBaseSap
    {
        /// <summary>
        /// The wrapped COM collection. SetOriginalSapObject replaces it, and DisposeImp sets it to
        /// null, after which Count and the forwarding methods throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.CountriesParams countriesparams;
        private string token;
        public SAPbobsCOM.CountriesParams OriginalSapObject
        {
            get
            {
                return countriesparams;
            }

            private set
            {
                countriesparams = value;
            }
        }

        public CountriesParamsSap(SAPbobsCOM.CountriesParams __countriesparams)
        {
            this.countriesparams = __countriesparams;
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
                return countriesparams.Count;
            }
        }

        public CylaLia.BaseLayer.DI.CountryParams Item(object vtIndex)
        {
            var bridgeObject = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CountryParams>(countriesparams.Item(vtIndex), this);
            // The descriptor's lambda calls Item again with the same vtIndex, so the child's value
            // is looked up on whatever collection countriesparams holds when the lambda runs, not
            // on the one captured now.
            disposables.Add(new DisposeDecriptor() { BaseObject = bridgeObject, GetOriginSAPValueMethod = () => this.countriesparams.Item(vtIndex), NameMethod = nameof(Item) });
            Execute(this.OriginalSapObject, nameof(Item));
            return (CylaLia.BaseLayer.DI.CountryParams)bridgeObject;
        }

        public CylaLia.BaseLayer.DI.CountryParams Add()
        {
            var bridgeObject = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CountryParams>(countriesparams.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = bridgeObject, GetOriginSAPValueMethod = () => this.countriesparams.Add(), NameMethod = nameof(Add) });
            Execute(this.OriginalSapObject, nameof(Add));
            return (CylaLia.BaseLayer.DI.CountryParams)bridgeObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            countriesparams.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            var result = countriesparams.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = countriesparams.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            // Releases the COM object before the reference is cleared, because OriginalSapObject
            // is the only handle to it held here.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return countriesparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a
            // SAPbobsCOM.CountriesParams.
            this.countriesparams = (SAPbobsCOM.CountriesParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered, so callers walk the collection with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
