/*
 * Wraps an SAP Business One DI API collection of deduction tax subgroup parameters behind the
 * CylaLia DeductionTaxSubGroupsParams interface, forwarding each call to the held COM object. Item
 * and Add wrap the returned element through Wrapper.GetWrapper with this object as its parent.
 * Each then records a dispose descriptor in the inherited disposables list and calls Execute with
 * the method name. DisposeImp releases the held COM object and clears the reference.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DeductionTaxSubGroupsParams))]
    internal class DeductionTaxSubGroupsParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DeductionTaxSubGroupsParams
    {
        private SAPbobsCOM.DeductionTaxSubGroupsParams deductiontaxsubgroupsparams;
        private string token;
        public SAPbobsCOM.DeductionTaxSubGroupsParams OriginalSapObject { get => deductiontaxsubgroupsparams; private set => deductiontaxsubgroupsparams = value; }
        public DeductionTaxSubGroupsParamsSap(SAPbobsCOM.DeductionTaxSubGroupsParams __deductiontaxsubgroupsparams)
        { deductiontaxsubgroupsparams = __deductiontaxsubgroupsparams; }
        public string Token { get => token; set => token = value; }
        /// <summary>
        /// Read live from the COM object on each access, so it reflects elements added through Add.
        /// </summary>
        public int Count => deductiontaxsubgroupsparams.Count;

        public CylaLia.BaseLayer.DI.DeductionTaxSubGroupParams Item(object vtIndex)
        {
            var __OutputResult__ = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DeductionTaxSubGroupParams>(deductiontaxsubgroupsparams.Item(vtIndex), this);
            // The descriptor's delegate repeats the same Item call with the same index against
            // whatever object the field holds when the delegate runs, so the lookup can be redone
            // after SetOriginalSapObject swaps the underlying object.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __OutputResult__,
                GetOriginSAPValueMethod = () =>
                {
                    return deductiontaxsubgroupsparams.Item(vtIndex);
                },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return __OutputResult__;
        }
        public CylaLia.BaseLayer.DI.DeductionTaxSubGroupParams Add()
        {
            var __OutputResult__ = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DeductionTaxSubGroupParams>(deductiontaxsubgroupsparams.Add(), this);
            // As with Item, the delegate calls Add on the field's current value each time it is
            // invoked.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __OutputResult__,
                GetOriginSAPValueMethod = () =>
                {
                    return deductiontaxsubgroupsparams.Add();
                },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return __OutputResult__;
        }
        public void ToXMLFile(string bstrFileName)
        { deductiontaxsubgroupsparams.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile"); }
        /// <summary>
        /// Unlike ToXMLFile, both XML getters return directly without calling Execute.
        /// </summary>
        public string ToXMLString()
        { return deductiontaxsubgroupsparams.ToXMLString(); }
        public string GetXMLSchema()
        { return deductiontaxsubgroupsparams.GetXMLSchema(); }
        public override void DisposeImp()
        { CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        public override object GetOriginalSapObject()
        { return deductiontaxsubgroupsparams; }
        /// <summary>
        /// Assigning a dynamic value to the typed field converts it at run time, which fails if
        /// newObject is not a DeductionTaxSubGroupsParams.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        { deductiontaxsubgroupsparams = newObject; }

        /// <summary>
        /// Enumeration is not supported, so callers walk the collection with Count and Item
        /// instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
