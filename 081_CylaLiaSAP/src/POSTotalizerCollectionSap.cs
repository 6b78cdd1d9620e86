/*
 * Wraps a SAPbobsCOM POSTotalizerCollection COM object behind the
 * BaseLayer.DI.POSTotalizerCollection interface. Most calls forward straight to the held COM
 * object and then pass the method name to the inherited Execute. Item and Add wrap each returned
 * POSTotalizer and record it in the inherited disposables list, along with a delegate that can
 * fetch the raw SAP value again. DisposeImp releases the COM object, so a member used after it
 * hits a null reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.POSTotalizerCollection))]
    class POSTotalizerCollectionSap : BaseCom.BaseCOMBridge , BaseLayer.DI.POSTotalizerCollection, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every member reads this field. The constructor sets it, SetOriginalSapObject replaces it
        /// and DisposeImp clears it.
        /// </summary>
        SAPbobsCOM.POSTotalizerCollection postotalizercollection;
        public SAPbobsCOM.POSTotalizerCollection OriginalSapObject
        {
            get
            {
                return postotalizercollection;
            }
            private set
            {
                postotalizercollection = value;
            }
        }

        /// <summary>
        /// The COM object is stored as given with no null check, so a null argument fails only on
        /// first use.
        /// </summary>
        public POSTotalizerCollectionSap(SAPbobsCOM.POSTotalizerCollection __postotalizercollection)
        {
            postotalizercollection = __postotalizercollection;
        }
        private string token;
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
                return postotalizercollection.Count;
            }
        }

        public CylaLia.BaseLayer.DI.POSTotalizer Item(object vtIndex)
        {

            var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.POSTotalizer>(postotalizercollection.Item(vtIndex), this);
            // The delegate reads the item again with the same vtIndex, so the descriptor can
            // recover the SAP value later without holding it.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => { return postotalizercollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");

            return wrapper;
        }

        public CylaLia.BaseLayer.DI.POSTotalizer Add()
        {

            var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.POSTotalizer>(postotalizercollection.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => { return postotalizercollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");

            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {

            postotalizercollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {


            // Unlike the other forwarding calls, this one is not followed by Execute, and neither
            // is the call in GetXMLSchema.
            return postotalizercollection.ToXMLString();
        }

        public string GetXMLSchema()
        {


            return postotalizercollection.GetXMLSchema();
        }

        public void Remove(object vtIndex)
        {

            postotalizercollection.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {

            // Releases the COM reference first, then nulls the field so the wrapper no longer
            // points at a released object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {


            return postotalizercollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic cast moves the type check to run time, so an object that is not a
            // POSTotalizerCollection throws here.
            postotalizercollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach cannot be used on this wrapper, so callers must use Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
