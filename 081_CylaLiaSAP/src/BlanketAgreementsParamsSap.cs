/*
 * Adapts a SAPbobsCOM BlanketAgreementsParams COM collection to the BlanketAgreementsParams
 * interface by forwarding each call to the held COM object. Elements from Item and Add are wrapped
 * with this bridge as parent. Each is recorded in disposables with a delegate that repeats the
 * same COM call. Item, Add and ToXMLFile then call Execute with their method name, while the XML
 * string and schema getters do not. DisposeImp releases the COM object and clears the field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreementsParams))]
    internal class BlanketAgreementsParamsSap : BaseCOMBridge, BlanketAgreementsParams
    {
        private SAPbobsCOM.BlanketAgreementsParams blanketagreementsparams;

        /// <summary>
        /// Reads and writes the same field as the constructor; the private setter lets DisposeImp
        /// clear it after release.
        /// </summary>
        public SAPbobsCOM.BlanketAgreementsParams OriginalSapObject
        {
            get
            {
                return blanketagreementsparams;
            }
            private set
            {
                blanketagreementsparams = value;
            }
        }

        public BlanketAgreementsParamsSap(SAPbobsCOM.BlanketAgreementsParams __blanketagreementsparams)
        {
            blanketagreementsparams = __blanketagreementsparams;
        }

        public string Token { get; set; }

        public int Count
        {
            get
            {
                return blanketagreementsparams.Count;
            }
        }

        public BlanketAgreementParams Item(object vtIndex)
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreementParams>(blanketagreementsparams.Item(vtIndex), this);
            // The delegate captures vtIndex, so invoking it fetches the element at that index from
            // the COM collection again.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return blanketagreementsparams.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }

        public BlanketAgreementParams Add()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreementParams>(blanketagreementsparams.Add(), this);
            // Each invocation of this delegate calls Add on the COM collection.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return blanketagreementsparams.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            blanketagreementsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return blanketagreementsparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return blanketagreementsparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return blanketagreementsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion through dynamic is bound at run time, so an object that does not
            // implement the COM interface throws here rather than failing to compile.
            blanketagreementsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported; callers iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
