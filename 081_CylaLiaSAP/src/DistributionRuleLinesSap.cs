/*
 * Wraps an SAP DI API DistributionRuleLines collection behind the
 * BaseLayer.DI.DistributionRuleLines interface and forwards each call to the held COM object. Item
 * and Add wrap the returned line with Wrapper.GetWrapper, passing this collection as its parent.
 * They then record a descriptor whose lambda calls the same SAP member again, and finally call
 * Execute with the member name. Overrides for getting, setting and releasing the underlying object
 * tie the wrapper to the BaseCOMBridge lifecycle and its disposables list.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DistributionRuleLines))]
    class DistributionRuleLinesSap : BaseCOMBridge, BaseLayer.DI.DistributionRuleLines
    {
        DistributionRuleLines distributionrulelines;
        public DistributionRuleLines OriginalSapObject
        {
            get
            {
                return distributionrulelines;
            }
            private set
            {
                distributionrulelines = value;
            }
        }

        public DistributionRuleLinesSap(SAPbobsCOM.DistributionRuleLines __distributionrulelines)
        {
            distributionrulelines = __distributionrulelines;
        }

        public string Token { get; set; }

        public int Count
        {
            get { return distributionrulelines.Count; }
        }

        public BaseLayer.DI.DistributionRuleLine Item(object vtIndex)
        {
            var __distributionruleline = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DistributionRuleLine>(distributionrulelines.Item(vtIndex), this);
            // The lambda captures vtIndex, so the line can be obtained from the collection again
            // by the same index; NameMethod records which member produced it.
            disposables.Add(new DisposeDecriptor() { BaseObject = __distributionruleline, GetOriginSAPValueMethod = () => distributionrulelines.Item(vtIndex), NameMethod = "Item" });
            Execute(this.OriginalSapObject, "Item");
            return __distributionruleline;
        }

        public BaseLayer.DI.DistributionRuleLine Add()
        {
            var obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DistributionRuleLine>(distributionrulelines.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = obj, GetOriginSAPValueMethod = () => distributionrulelines.Add(), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return obj;
        }

        public void ToXMLFile(string bstrFileName)
        {
            distributionrulelines.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// ToXMLString and GetXMLSchema return the SAP result directly and, unlike ToXMLFile, do
        /// not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            string rtnValue = distributionrulelines.ToXMLString();
            return rtnValue;
        }
        public string GetXMLSchema()
        {
            string rtnValue = distributionrulelines.GetXMLSchema();
            return rtnValue;
        }

        public override void DisposeImp()
        {
            // Releases the COM reference first, then clears the field through the private setter,
            // so later calls on this wrapper cannot reach the released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return distributionrulelines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is another type; null passes
            // through.
            distributionrulelines = (SAPbobsCOM.DistributionRuleLines)newObject;
        }

        /// <summary>
        /// Enumeration is not supported, so lines are reachable only through Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
