/*
 * Presents an SAP COM PMC_AreaCollection through the BaseLayer.DI.PMC_AreaCollection interface by
 * forwarding each member to the held COM object. Item and Add wrap the returned area data with
 * Wrapper.GetWrapper, with this bridge as parent. They record the wrapper in the inherited
 * disposables list with a delegate that repeats the call, then pass the underlying object to
 * Execute. DisposeImp releases the COM object and clears the reference, so members called
 * afterwards have nothing to forward to.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_AreaCollection))]
    internal class PMC_AreaCollectionSap : BaseCOMBridge, BaseLayer.DI.PMC_AreaCollection
    {
        private SAPbobsCOM.PMC_AreaCollection pmc_areacollection;
        private string _token;

        /// <summary>
        /// The setter is private so that only this class, in DisposeImp, can clear the wrapped
        /// reference.
        /// </summary>
        public SAPbobsCOM.PMC_AreaCollection OriginalSapObject { get => pmc_areacollection; private set { this.pmc_areacollection = value; } }

        public PMC_AreaCollectionSap(SAPbobsCOM.PMC_AreaCollection __pmc_areacollection)
        {
            this.pmc_areacollection = __pmc_areacollection;
        }

        public string Token { get => this._token; set => this._token = value; }

        public int Count { get => pmc_areacollection.Count; }

        public BaseLayer.DI.PMC_AreaData Item(object vtIndex)
        {
            // The index goes unchanged to the COM Item call, and the descriptor's delegate
            // captures the same vtIndex so the element can be fetched again later.
            var __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_AreaData>(pmc_areacollection.Item(vtIndex), this);
            this.disposables.Add(
                new DisposeDecriptor
                {
                    BaseObject = __result,
                    GetOriginSAPValueMethod = () => pmc_areacollection.Item(vtIndex),
                    NameMethod = nameof(Item)
                }
            );
            this.Execute(this.OriginalSapObject);
            var result = (BaseLayer.DI.PMC_AreaData)__result;

            return result;
        }

        public BaseLayer.DI.PMC_AreaData Add()
        {
            var __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_AreaData>(pmc_areacollection.Add(), this);
            this.disposables.Add(
                new DisposeDecriptor
                {
                    BaseObject = __result,
                    GetOriginSAPValueMethod = () => pmc_areacollection.Add(),
                    NameMethod = nameof(Add)
                }
            );
            this.Execute(this.OriginalSapObject);
            var result = (BaseLayer.DI.PMC_AreaData)__result;

            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            pmc_areacollection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject);
        }

        public string ToXMLString()
        {
            string result = pmc_areacollection.ToXMLString();

            return result;
        }

        public string GetXMLSchema()
        {
            string result = pmc_areacollection.GetXMLSchema();

            return result;
        }

        public override void DisposeImp()
        {
            // The release runs before nulling, so Memory.ReleaseCOMObject still receives the live
            // reference.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var result = this.pmc_areacollection;

            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers conversion to runtime, so an object that is not a
            // PMC_AreaCollection fails here, not at compile time.
            this.pmc_areacollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Any foreach over this collection throws; elements are reachable through Count and
            // Item.
            throw new System.NotSupportedException();
        }
    }
}
