/*
 * Wraps a SAPbobsCOM cycle count determination parameters collection and forwards each call to it.
 * Item and Add wrap the returned element through Wrapper.GetWrapper with this object as parent.
 * Each records a DisposeDecriptor in disposables, holding a lambda that repeats the COM call, and
 * then calls Execute with the method name. DisposeImp releases the COM object and clears the
 * field.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Log]
    [Wraps(WrapperType = typeof(SAPbobsCOM.CycleCountDeterminationParamsCollection))]
    class CycleCountDeterminationParamsCollectionSap : BaseCOMBridge, CycleCountDeterminationParamsCollection
    {
        /// <summary>
        /// The wrapped COM collection that every member reads; DisposeImp sets it to null and
        /// SetOriginalSapObject replaces it.
        /// </summary>
        private SAPbobsCOM.CycleCountDeterminationParamsCollection cyclecountdeterminationparamscollection;

        /// <summary>
        /// The new modifier hides the base member, so callers of this class get the typed COM
        /// collection.
        /// </summary>
        public new SAPbobsCOM.CycleCountDeterminationParamsCollection OriginalSapObject
        {
            get { return cyclecountdeterminationparamscollection; }
            private set { cyclecountdeterminationparamscollection = value; }
        }

        public CycleCountDeterminationParamsCollectionSap(SAPbobsCOM.CycleCountDeterminationParamsCollection __cyclecountdeterminationparamscollection)
        {
            cyclecountdeterminationparamscollection = __cyclecountdeterminationparamscollection;
        }
        private string token;
        public string Token
        {
            get
            { return token; }
            set
            { token = value; }
        }
        /// <summary>
        /// Read from the COM object on each call, so it includes elements created through Add.
        /// </summary>
        public int Count
        {
            get { return cyclecountdeterminationparamscollection.Count; }
        }

        public CycleCountDeterminationParams Item(object vtIndex)
        {
            // The descriptor's lambda captures vtIndex, so repeating the call asks the collection
            // for the same index again.
            dynamic TempVar93 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CycleCountDeterminationParams>(cyclecountdeterminationparamscollection.Item(vtIndex), this);
            disposables.Add(
                new DisposeDecriptor()
                {
                    BaseObject = TempVar93,
                    GetOriginSAPValueMethod = () => cyclecountdeterminationparamscollection.Item(vtIndex),
                    NameMethod = "Item"
                });
            Execute(OriginalSapObject, "Item");
            CycleCountDeterminationParams cyclecountdeterminationparams;

            cyclecountdeterminationparams = TempVar93;

            return cyclecountdeterminationparams;
        }
        public CycleCountDeterminationParams Add()
        {
            dynamic param = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CycleCountDeterminationParams>(cyclecountdeterminationparamscollection.Add(), this);
            // The stored lambda calls Add on the collection, so running it creates another element
            // instead of returning this one.
            disposables.Add(new DisposeDecriptor() { BaseObject = param, GetOriginSAPValueMethod = () => cyclecountdeterminationparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            CycleCountDeterminationParams cyclecountdeterminationparams;
            cyclecountdeterminationparams = param;
            return cyclecountdeterminationparams;
        }
        public void ToXMLFile(string bstrFileName)
        {
            cyclecountdeterminationparamscollection.ToXMLFile(bstrFileName);
            // ToXMLFile calls Execute after the write, while ToXMLString and GetXMLSchema return
            // without calling Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string ToXMLString;

            ToXMLString = cyclecountdeterminationparamscollection.ToXMLString();

            return ToXMLString;
        }
        public string GetXMLSchema()
        {
            string GetXMLSchema;
        
            GetXMLSchema = cyclecountdeterminationparamscollection.GetXMLSchema();
        
            return GetXMLSchema;
        }
        public override void DisposeImp()
        {
            // Release comes before clearing the field, because the release needs the live
            // reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object retValue;

            retValue = cyclecountdeterminationparamscollection;

            return retValue;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at run time, so an object of the wrong type fails only
            // when this assignment runs.
            cyclecountdeterminationparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // A foreach over this wrapper throws here, so callers iterate with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
