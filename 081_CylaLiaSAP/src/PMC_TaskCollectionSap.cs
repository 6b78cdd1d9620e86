/*
 * Wraps a SAP COM task collection behind the PMC_TaskCollection interface and forwards each call
 * to the held COM object. Item and Add wrap each returned task in a bridge object, record a
 * descriptor holding that wrapper and a delegate that repeats the same COM call, then report the
 * call name to the base class through Execute. After DisposeImp the reference is null, so later
 * calls would throw.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_TaskCollection))]
    class PMC_TaskCollectionSap : BaseCOMBridge, PMC_TaskCollection
    {
        private SAPbobsCOM.PMC_TaskCollection pmc_taskcollection;

        public SAPbobsCOM.PMC_TaskCollection OriginalSapObject
        {
            get
            {
                return pmc_taskcollection;
            }
            private set { pmc_taskcollection = value; }
        }

        public PMC_TaskCollectionSap(SAPbobsCOM.PMC_TaskCollection __pmc_taskcollection)
        { this.pmc_taskcollection = __pmc_taskcollection; }
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return pmc_taskcollection.Count; }
        }

        public PMC_TaskData Item(object vtIndex)
        {
            var toReturn = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_TaskData>(pmc_taskcollection.Item(vtIndex), this);
            // The lambda captures vtIndex, so the descriptor repeats the lookup with the same
            // index.
            disposables.Add(new DisposeDecriptor() { BaseObject = toReturn, GetOriginSAPValueMethod = () => { return pmc_taskcollection.Item(vtIndex); }, NameMethod = "Item" });
            base.Execute(OriginalSapObject, "Item");
            return (toReturn);
        }

        public PMC_TaskData Add()
        {
            var toReturn = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_TaskData>(pmc_taskcollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = toReturn, GetOriginSAPValueMethod = () => { return pmc_taskcollection.Add(); }, NameMethod = "Add" });
            base.Execute(OriginalSapObject, "Add");
            return (toReturn);
        }

        public void ToXMLFile(string bstrFileName)
        {
            pmc_taskcollection.ToXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return without calling Execute.
        /// </summary>
        public string ToXMLString()
        { return pmc_taskcollection.ToXMLString(); }

        public string GetXMLSchema()
        { return pmc_taskcollection.GetXMLSchema(); }

        public override void DisposeImp()

        {
            // The COM object is released first, then the reference is cleared through the private
            // setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        { return pmc_taskcollection; }
        /// <summary>
        /// The cast accepts null but throws InvalidCastException for any other type.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)

        {
            this.pmc_taskcollection = (SAPbobsCOM.PMC_TaskCollection)newObject;
        }

        /// <summary>
        /// Enumeration always throws; callers must use Count with Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
