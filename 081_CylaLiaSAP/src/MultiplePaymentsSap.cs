/*
 * Exposes a SAPbobsCOM multiple-payments COM collection through the MultiplePayments interface by
 * delegating each call to the wrapped object. Item and Add wrap the returned child with
 * Wrapper.GetWrapper, passing this as parent. Each wrapped child is recorded in disposables with a
 * lambda that can fetch its COM value again. Each mutating or file-writing call then passes the
 * method's name to Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.MultiplePayments))]
    internal class MultiplePaymentsSap : BaseCOMBridge, MultiplePayments
    {
        /// <summary>
        /// The wrapped COM collection that every member reads. It is replaced by
        /// SetOriginalSapObject and set to null by DisposeImp.
        /// </summary>
        SAPbobsCOM.MultiplePayments multiplepayments;
        string token;

        public SAPbobsCOM.MultiplePayments OriginalSapObject { get => multiplepayments; private set => multiplepayments = value; }

        public MultiplePaymentsSap(SAPbobsCOM.MultiplePayments __multiplepayments)
        {
            multiplepayments = __multiplepayments;
        }

        public string Token { get { return token; } set { token = value; } }
        public int Count => multiplepayments.Count;

        public MultiplePayment Item(object vtIndex)
        {
            // The index is copied into obj for the descriptor's lambda. The lambda reads the
            // multiplepayments field only when it runs, so it uses whatever object
            // SetOriginalSapObject last stored.
            var wrapper =(dynamic) Wrapper.Wrapper.GetWrapper(multiplepayments.Item(vtIndex), this); object obj = vtIndex;
            disposables.Add(new DisposeDecriptor() { BaseObject=wrapper, GetOriginSAPValueMethod = () => multiplepayments.Item(obj), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        public MultiplePayment Add()
        {
            var wrapper = (dynamic)Wrapper.Wrapper.GetWrapper(multiplepayments.Add(),this);
            disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => multiplepayments.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");

            return wrapper;
           
        }

        public void ToXMLFile(string bstrFileName)
        {
            multiplepayments.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, the two XML read methods return the COM result without calling
            // Execute.
            var returnValue = multiplepayments.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            var returnValue = multiplepayments.GetXMLSchema();
            return returnValue;
        }

        public void Remove(object vtIndex)
        {
            multiplepayments.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so the wrapper no longer
            // holds the object.
            Common.Memory.ReleaseCOMObject(multiplepayments);
            multiplepayments = null;
        }

        public override object GetOriginalSapObject()
        {
            return multiplepayments;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            multiplepayments = (SAPbobsCOM.MultiplePayments)
                                    newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws here. Callers iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
