/*
 * Presents an SAPbobsCOM EmployeeTransferDetails COM collection through the
 * EmployeeTransferDetails interface, passing each call to the held COM object. Item and Add wrap
 * the returned child with Wrapper.GetWrapper, register it in disposables with a lambda that
 * fetches the raw child again, then call Execute. The base class reaches the raw object through
 * GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeTransferDetails))]
    class EmployeeTransferDetailsSap : BaseCOMBridge, EmployeeTransferDetails
    {
        #region proviriaties and fields
        SAPbobsCOM.EmployeeTransferDetails employeetransferdetails;
        public SAPbobsCOM.EmployeeTransferDetails OriginalSapObject
        {
            [Log]
            get { return employeetransferdetails; }
            [Log]
            private set { employeetransferdetails = value; }
        }

        string med;
        public string Token { [Log] get { return med; } [Log] set { med = value; } }
        #endregion

        #region constructors and destructors

        [Log]
        public EmployeeTransferDetailsSap(SAPbobsCOM.EmployeeTransferDetails __employeetransferdetails)
        {
            employeetransferdetails = __employeetransferdetails;
        }
        #endregion

        #region Proxy
        public int Count { [Log] get { return employeetransferdetails.Count; } }

        [Log]
        public EmployeeTransferDetail Item(object vtIndex)
        {
            dynamic _Item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeTransferDetail>(employeetransferdetails.Item(vtIndex), this);
            // The lambda captures vtIndex, so calling it fetches the raw child at that same index
            // again.
            disposables.Add(new DisposeDecriptor() { BaseObject = _Item, GetOriginSAPValueMethod = () => { return employeetransferdetails.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return _Item;

        }

        [Log]
        public EmployeeTransferDetail Add()
        {
            // The wrapper is held as dynamic, so it converts to EmployeeTransferDetail at runtime
            // on return.
            dynamic Item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeTransferDetail>(employeetransferdetails.Add(), this);
            // Calling this lambda runs Add on the COM collection again rather than returning the
            // child created above.
            disposables.Add(new DisposeDecriptor() { BaseObject = Item, GetOriginSAPValueMethod = () => { return employeetransferdetails.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return Item;
        }

        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            employeetransferdetails.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        [Log]
        public string ToXMLString()
        {
            // Unlike ToXMLFile, no Execute call follows here.
            return employeetransferdetails.ToXMLString();
        }

        #endregion
        [Log]
        public string GetXMLSchema()
        {
            return employeetransferdetails.GetXMLSchema();
        }
        [Log]
        public override void DisposeImp()
        {
            // The field is set to null after release, so GetOriginalSapObject then returns null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log]
        public override object GetOriginalSapObject()
        {
            return this.employeetransferdetails;
        }

        [Log]
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // Assigning the dynamic argument converts it at runtime, which throws if newObject is
            // not an EmployeeTransferDetails.
            this.employeetransferdetails = newObject;
        }

        /// <summary>
        /// Enumeration is not offered, so callers reach the children through Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
