/*
 * Exposes an SAP Business One DI API activities collection through the project's
 * PMS_ActivitiesCollection interface by forwarding each call to the COM object held in one field.
 * Item and Add wrap each returned activity with Wrapper.GetWrapper, passing this bridge as parent.
 * They record the wrapper in the inherited disposables list with a delegate that reaches the same
 * COM value again, then call Execute with the member name. DisposeImp releases the COM object and
 * clears the field.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_ActivitiesCollection))]
    class PMS_ActivitiesCollectionSap : BaseCOMBridge, PMS_ActivitiesCollection
    {
        #region COMObject
        /// <summary>
        /// Every forwarding member reads this field, so it must be non-null; DisposeImp sets it to
        /// null.
        /// </summary>
        private SAPbobsCOM.PMS_ActivitiesCollection pms_activitiescollection;
        public SAPbobsCOM.PMS_ActivitiesCollection OriginalSapObject
        {
            get { return pms_activitiescollection; }
            private set { pms_activitiescollection = value; }
        }
        #endregion
        public PMS_ActivitiesCollectionSap(SAPbobsCOM.PMS_ActivitiesCollection __pms_activitiescollection)
        {
            pms_activitiescollection = __pms_activitiescollection;
        }
        #region fields
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        #endregion
        #region Methods and properties
        public int Count
        {
            get { return pms_activitiescollection.Count; }
        }

        public PMS_ActivityData Item(object vtIndex)
        {
            // The wrapper is typed dynamic so it converts to PMS_ActivityData on return without a
            // static cast.
            dynamic item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_ActivityData>(pms_activitiescollection.Item(vtIndex),this);
            // The delegate reads the field only when it runs, so it fetches the same vtIndex from
            // whatever COM object is current then, for example one set later by
            // SetOriginalSapObject.
            disposables.Add(new DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = new Func<object>(() => pms_activitiescollection.Item(vtIndex)), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return item;
        }

        public PMS_ActivityData Add()
        {
            dynamic item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_ActivityData>(pms_activitiescollection.Add(),this);
            disposables.Add(new DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = new Func<object>(() => pms_activitiescollection.Add()), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return item;
        }

        public void ToXMLFile(string bstrFileName)
        {
            pms_activitiescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, the XML string and schema calls return directly and do not call
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            return pms_activitiescollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pms_activitiescollection.GetXMLSchema();
        }
        #endregion
        #region Destructors
        public override void DisposeImp()
        {
            // The COM reference is released before the field is nulled, so the release gets the
            // live object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here, not at compile time.
            pms_activitiescollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unavailable, so callers walk the collection with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
