/*
 * Exposes a SAP Business One DI API branch-parameters collection through the
 * BaseLayer.DI.BranchesParams interface. Item and Add each wrap the returned COM element via
 * Wrapper.GetWrapper, passing this as owner. They record a DisposeDecriptor in the inherited
 * disposables list, then call Execute with the method name. Get/SetOriginalSapObject let the base
 * class read or swap the underlying COM object, and DisposeImp releases it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BranchesParams))]
    internal class BranchesParamsSap : BaseCOMBridge, BaseLayer.DI.BranchesParams
    {
        /// <summary>
        /// Replaced by SetOriginalSapObject and set to null by DisposeImp, so members that use it
        /// must not run after disposal.
        /// </summary>
        private SAPbobsCOM.BranchesParams branchesparams;
        private string token;

        public SAPbobsCOM.BranchesParams OriginalSapObject
        {
            get => branchesparams;
            private set => branchesparams = value;
        }

        public BranchesParamsSap(SAPbobsCOM.BranchesParams __branchesparams)
        {
            branchesparams = __branchesparams;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }

        public int Count
        {
            get => branchesparams.Count;
        }

        public BaseLayer.DI.BranchParams Item(object vtIndex)
        {
            dynamic _objectForEntity = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BranchParams>(branchesparams.Item(vtIndex), this);
            // The lambda captures this and vtIndex, so when invoked it reads the item from
            // whatever object the field holds then, not necessarily the one wrapped here.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _objectForEntity, GetOriginSAPValueMethod = () => { return branchesparams.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return _objectForEntity;
        }

        public BaseLayer.DI.BranchParams Add()
        {
            dynamic _objectForEntity = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BranchParams>(branchesparams.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _objectForEntity, GetOriginSAPValueMethod = () => { return branchesparams.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return _objectForEntity;
        }

        public void ToXMLFile(string bstrFileName)
        {
            branchesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the other members, this and GetXMLSchema return the COM result directly
            // without calling Execute.
            var ret = branchesparams.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            var ret = branchesparams.GetXMLSchema();
            return ret;
        }

        public override void DisposeImp()
        {
            // Release must come before nulling, or the release would receive null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return branchesparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type only at run time, so an object of another type
            // fails here rather than at compile time.
            branchesparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers must iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
