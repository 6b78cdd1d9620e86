/*
 * Wraps a SAPbobsCOM tracking-note-broker collection behind the base-layer interface, forwarding
 * each member to the held COM object. Item and Add wrap the returned broker with this collection
 * as parent and record a descriptor in the inherited disposables list, with a lambda that can
 * fetch the raw value again. Execute then runs with the method's name. DisposeImp releases the COM
 * object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TrackingNoteBrokerCollection))]
    class TrackingNoteBrokerCollectionSap : BaseCOMBridge, BaseLayer.DI.TrackingNoteBrokerCollection
    {
        /// <summary>
        /// Raw COM collection that every member uses; it is null after DisposeImp, so members
        /// called afterwards dereference null.
        /// </summary>
        SAPbobsCOM.TrackingNoteBrokerCollection trackingnotebrokercollection;
        string _token;
        public SAPbobsCOM.TrackingNoteBrokerCollection OriginalSapObject
        {
            get { return trackingnotebrokercollection; }
            private set { trackingnotebrokercollection = value; }
        }

        public TrackingNoteBrokerCollectionSap(SAPbobsCOM.TrackingNoteBrokerCollection __trackingnotebrokercollection)
        {
            trackingnotebrokercollection = __trackingnotebrokercollection;
        }

        public string Token
        {
            get {  return _token; }
            set {  _token = value; }
        }

        public int Count
        {
            get { return trackingnotebrokercollection.Count; }
        }

        public BaseLayer.DI.TrackingNoteBroker Item(object vtIndex)
        {
            // vtIndex is passed through unchanged, so it accepts whatever index type the COM Item
            // method accepts.
            var rsp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TrackingNoteBroker>(trackingnotebrokercollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = rsp,
                GetOriginSAPValueMethod = () => trackingnotebrokercollection.Item(vtIndex),
                NameMethod = "Item"
            });

            // Execute runs only after the wrapper is registered, and it gets the raw COM object
            // rather than the wrapper.
            Execute(OriginalSapObject, "Item");
            return rsp;
        }

        public BaseLayer.DI.TrackingNoteBroker Add()
        {
            var rsp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TrackingNoteBroker>(trackingnotebrokercollection.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = rsp,
                GetOriginSAPValueMethod = () => trackingnotebrokercollection.Add(),
                NameMethod = "Add"
            });

            Execute(OriginalSapObject, "Add");
            return rsp;
        }

        public void ToXMLFile(string bstrFileName)
        {
            trackingnotebrokercollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this method and GetXMLSchema return directly without calling
            // Execute.
            var rsp = trackingnotebrokercollection.ToXMLString();
            return rsp;
        }

        public string GetXMLSchema()
        {
            var rsp = trackingnotebrokercollection.GetXMLSchema();
            return rsp;
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            return trackingnotebrokercollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so a non-matching object throws
            // at this assignment.
            trackingnotebrokercollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // A foreach over this wrapper throws, so elements are reached through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
