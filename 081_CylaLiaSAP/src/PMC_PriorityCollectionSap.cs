/*
 * Wraps a SAP Business One DI API priority collection COM object behind the PMC_PriorityCollection
 * interface. Item and Add wrap each raw entry with Wrapper.GetWrapper, passing this object as
 * parent, and record it in disposables with a lambda that can fetch the raw value again. All
 * members share the single raw collection reference, which SetOriginalSapObject can replace and
 * DisposeImp releases.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_PriorityCollection))]
    class PMC_PriorityCollectionSap : BaseCOMBridge, PMC_PriorityCollection
    {
        /// <summary>
        /// Read by every member at call time, so a swap through SetOriginalSapObject affects later
        /// calls and the deferred lambdas too.
        /// </summary>
        SAPbobsCOM.PMC_PriorityCollection pmc_prioritycollection;
        String token;

        public SAPbobsCOM.PMC_PriorityCollection OriginalSapObject
        { get { return pmc_prioritycollection; } private set => pmc_prioritycollection = value; }

        public PMC_PriorityCollectionSap(SAPbobsCOM.PMC_PriorityCollection __pmc_prioritycollection)
        {
            pmc_prioritycollection = __pmc_prioritycollection;
        }

        public string Token { get => token; set => token = value; }

        public int Count
        {
            get { return pmc_prioritycollection.Count; }
        }

        public PMC_PriorityData Item(object vtIndex)
        {
            dynamic pmc_prioritydata = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_PriorityData>(pmc_prioritycollection.Item(vtIndex), this);
            // The lambda captures vtIndex and reads the field when invoked, so it re-fetches the
            // same index or key from whatever collection is held then.
            disposables.Add(new DisposeDecriptor { BaseObject = pmc_prioritydata, GetOriginSAPValueMethod = () => pmc_prioritycollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return pmc_prioritydata;
        }

        public PMC_PriorityData Add()
        {

            dynamic res = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_PriorityData>(pmc_prioritycollection.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = res, GetOriginSAPValueMethod = () => pmc_prioritycollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return res;
        }

        public void ToXMLFile(string bstrFileName)
        {
            pmc_prioritycollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike Item, Add and ToXMLFile, this and GetXMLSchema return without calling
            // Execute.
            return pmc_prioritycollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pmc_prioritycollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once cleared, a later member call on this wrapper throws NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return pmc_prioritycollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so a value of the wrong type throws
            // RuntimeBinderException here.
            pmc_prioritycollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
