/*
 * Wraps a SAP Business One DI API CockpitsParams COM collection so it can be used through the
 * CylaLia base-layer interface. Item and Add each wrap the returned COM object, record it in the
 * inherited disposables list with the method name that produced it, and then call Execute. The raw
 * COM object lives in one field, which the get/set overrides read and replace and which DisposeImp
 * releases and clears.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
// ReSharper disable All

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(CockpitsParams))]
    class CockpitsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CockpitsParams
    {
        private CockpitsParams cockpitsparams;

        public CockpitsParams OriginalSapObject
        {
            get { return cockpitsparams; }
            private set { cockpitsparams = value; }
        }


        public CockpitsParamsSap(CockpitsParams __cockpitsparams)
        {
            cockpitsparams = __cockpitsparams;
        }
        public string Token { get; set; }

        public int Count
        {
            get
            {
                return cockpitsparams.Count;
            }
        }

        /// <summary>
        /// For Item, the descriptor's lambda re-reads the child by the same vtIndex, so the child
        /// can be fetched again from whatever collection object the field holds at that time.
        /// </summary>
        public CylaLia.BaseLayer.DI.CockpitParams Item(object vtIndex)
        {

            var result = Wrapper.Wrapper.GetWrapper<CockpitParams>(cockpitsparams.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new Func<object>(() => { return cockpitsparams.Item(vtIndex); }),
                NameMethod = "Item",
            });
            Execute(OriginalSapObject, "Item");
            return result;
        }

        /// <summary>
        /// The wrapper is created before the descriptor and Execute, so the caller receives the
        /// same result instance that is registered for disposal.
        /// </summary>
        public CylaLia.BaseLayer.DI.CockpitParams Add()
        {
            var result = Wrapper.Wrapper.GetWrapper<CockpitParams>(cockpitsparams.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new Func<object>(() => { return cockpitsparams.Add(); }),
                NameMethod = "Add",
            });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            cockpitsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// The XML string and schema calls pass straight through without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return cockpitsparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return cockpitsparams.GetXMLSchema();
        }
        /// <summary>
        /// The property is set to null after the release, so later calls that go through the field
        /// fail rather than reaching a released COM object.
        /// </summary>
        public override void DisposeImp() {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return cockpitsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            cockpitsparams=(CockpitsParams)newObject;
        }
        

        /// <summary>
        /// Enumeration is not supported, so callers must loop with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
