/*
 * Wraps a SAPbobsCOM activity check-in collection behind the
 * CylaLia.BaseLayer.DI.ActivityCheckInCollection interface. Count and the XML methods pass
 * straight through to the held COM object. Item and Add wrap the returned check-in with
 * Wrapper.GetWrapper, record in disposables how to fetch the raw value again, then call Execute
 * with the method name. DisposeImp releases the COM object and clears the reference.
 */
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ActivityCheckInCollection))]
    class ActivityCheckInCollectionSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ActivityCheckInCollection
    {
        #region Variables
        private SAPbobsCOM.ActivityCheckInCollection activitycheckincollection;
        #endregion

        #region Properties

        public SAPbobsCOM.ActivityCheckInCollection OriginalSapObject
        {
            get
            {
                return activitycheckincollection;
            }
            private set { activitycheckincollection = value; }
        }
        #endregion

        #region Constructors

        public ActivityCheckInCollectionSap(SAPbobsCOM.ActivityCheckInCollection __activitycheckincollection)
        {
            activitycheckincollection = __activitycheckincollection;
        }

        #endregion

        #region Implements ActivityCheckInCollection

        /// <summary>
        /// Token is only stored here and is never passed to the SAP object.
        /// </summary>
        string token;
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
                return activitycheckincollection.Count;
            }
        }

        public BaseLayer.DI.ActivityCheckIn Item(object vtIndex)
        {
            var dispatchResult = Wrapper.Wrapper.GetWrapper((activitycheckincollection.Item(vtIndex)), this);

            // The descriptor's lambda captures vtIndex, so calling it re-reads the same entry from
            // the collection.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = dispatchResult, GetOriginSAPValueMethod = () => (activitycheckincollection.Item(vtIndex)), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return dispatchResult;
        }

        public BaseLayer.DI.ActivityCheckIn Add()
        {
            var dispatchResult = Wrapper.Wrapper.GetWrapper((activitycheckincollection.Add()), this);

            // Running this getter calls Add on the collection again rather than returning the
            // entry already added.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = dispatchResult, GetOriginSAPValueMethod = () => (activitycheckincollection.Add()), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return dispatchResult;
        }

        public void ToXMLFile(string bstrFileName)
        {
            activitycheckincollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema do not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            string diResult = activitycheckincollection.ToXMLString();
            return diResult;
        }

        public string GetXMLSchema()
        {
            string diResult = activitycheckincollection.GetXMLSchema();
            return diResult;
        }
        #endregion

        #region Interface Implementation

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field makes GetOriginalSapObject return null after disposal.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type throws
            // here instead of failing to compile.
            activitycheckincollection = (dynamic)newObject;
        }
        #endregion

        /// <summary>
        /// Enumeration is unsupported, so callers must loop with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
