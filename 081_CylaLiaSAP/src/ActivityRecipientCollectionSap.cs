/*
 * Wraps an SAP Business One DI API activity recipient collection behind the CylaLia DI interface,
 * forwarding each call to the held COM object. Item and Add wrap the returned recipient through
 * the wrapper factory, with this bridge as parent. Each then records a descriptor in the inherited
 * disposables list, holding the wrapper, a lambda that repeats the COM call and the call name, and
 * passes that name to Execute. Remove and ToXMLFile also report to Execute, while the two XML
 * string getters return the COM result directly.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    
    /// <summary>
    /// The Wraps attribute names the COM interface this class stands in for.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ActivityRecipientCollection))]
    class ActivityRecipientCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ActivityRecipientCollection
    {
        private SAPbobsCOM.ActivityRecipientCollection activityrecipientcollection;
        /// <summary>
        /// Only stored and returned through Token; nothing else in this class reads it.
        /// </summary>
        private System.String _token;
        public SAPbobsCOM.ActivityRecipientCollection OriginalSapObject
        {
            get
            {
                return activityrecipientcollection;
            }
            private set
            {
                activityrecipientcollection = value;
            }
        }
        public ActivityRecipientCollectionSap(SAPbobsCOM.ActivityRecipientCollection __activityrecipientcollection)
        {
            activityrecipientcollection = __activityrecipientcollection;
        }
        public System.String Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }
        public System.Int32 Count
        {
            get
            {
                return activityrecipientcollection.Count;
            }
        }
        /// <summary>
        /// vtIndex goes unchanged to the COM Item call, so its accepted forms are whatever the COM
        /// collection accepts.
        /// </summary>
        public CylaLia.BaseLayer.DI.ActivityRecipient Item(System.Object vtIndex)
        {
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityRecipient>(activityrecipientcollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => { return activityrecipientcollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return ret;
        }
        public CylaLia.BaseLayer.DI.ActivityRecipient Add()
        {
            dynamic Add = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityRecipient>(activityrecipientcollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = Add, GetOriginSAPValueMethod = () => { return activityrecipientcollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return Add;
        }
        public void ToXMLFile(System.String bstrFileName)
        {
            activityrecipientcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public System.String ToXMLString()
        {
            string ret = activityrecipientcollection.ToXMLString();
            return ret;
        }
        public System.String GetXMLSchema()
        {
            string ret = activityrecipientcollection.GetXMLSchema();
            return ret;
        }
        public void Remove(System.Object vtIndex)
        {
            activityrecipientcollection.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
        #region IBaseSap Members
        /// <summary>
        /// Releases the COM reference and nulls the field, so a later call to Count, Item, Add or
        /// Remove dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override Object GetOriginalSapObject()
        {
            return activityrecipientcollection;
        }
        /// <summary>
        /// The cast throws InvalidCastException when newObject is not an
        /// ActivityRecipientCollection.
        /// </summary>
        public override void SetOriginalSapObject(Object newObject)
        {
            activityrecipientcollection = (SAPbobsCOM.ActivityRecipientCollection)newObject;
        }
        #endregion

        /// <summary>
        /// Enumeration is not supported, so callers iterate with Count and Item rather than
        /// foreach.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
