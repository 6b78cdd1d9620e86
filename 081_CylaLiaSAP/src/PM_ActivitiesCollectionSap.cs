/*
 * Wraps an SAP DI PM_ActivitiesCollection COM object behind the BaseLayer interface and forwards
 * each call to it. Item and Add wrap the returned activity data, record it in the inherited
 * disposables list, then pass the method name to Execute. DisposeImp releases the COM object, and
 * Get/SetOriginalSapObject let the base class read or replace it.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.PM_ActivitiesCollection))]
    partial class PM_ActivitiesCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PM_ActivitiesCollection
    {
        /// <summary>
        /// The wrapped COM object, used by every member; DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.PM_ActivitiesCollection pm_activitiescollection;
        private String token;
        public SAPbobsCOM.PM_ActivitiesCollection OriginalSapObject
        {
            [Log(AttributeExclude = true)]get { return pm_activitiescollection; }
            private set { pm_activitiescollection = value; }
        }

        public PM_ActivitiesCollectionSap(SAPbobsCOM.PM_ActivitiesCollection __pm_activitiescollection)
        {
            {
                this.pm_activitiescollection = __pm_activitiescollection;
            }
        }

        public string Token
        {
            [Log(AttributeExclude = true)]get { return token; }
            set { this.token = value; }
        }

        public int Count
        {
            get { return pm_activitiescollection.Count; }
        }

        public BaseLayer.DI.PM_ActivityData Item(object vtIndex)
        {
            // vtIndex goes unchanged to the SAP Item call, and the new wrapper gets this
            // collection as its parent.
            dynamic activityData = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_ActivityData>(pm_activitiescollection.Item(vtIndex), this);
            // Records the wrapper, the name "Item" and a lambda that repeats the same SAP call.
            disposables.Add(new BaseCom.DisposeDecriptor()
                            {
                                BaseObject = activityData,
                                GetOriginSAPValueMethod = () => pm_activitiescollection.Item(vtIndex),
                                NameMethod = "Item"
                            });
            // Runs only after the SAP call and wrapping, with the raw object and the method name.
            Execute(OriginalSapObject, "Item");
            return activityData;
        }

        public BaseLayer.DI.PM_ActivityData Add()
        {
            // SAP Add runs once here, and its result is wrapped with this collection as parent.
            dynamic pm_activitydata = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_ActivityData>(pm_activitiescollection.Add(), this);
            // Records the wrapper, the name "Add" and a lambda that repeats the SAP Add call.
            disposables.Add(new BaseCom.DisposeDecriptor()
                            {
                                BaseObject = pm_activitydata,
                                GetOriginSAPValueMethod = () => pm_activitiescollection.Add(),
                                NameMethod = "Add"
                            });
            Execute(OriginalSapObject, "Add");
            return pm_activitydata;
        }

        public void ToXMLFile(string bstrFileName)
        {
            pm_activitiescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return pm_activitiescollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pm_activitiescollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // Releases the COM object and then clears the field, so later member calls find a null
            // reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return pm_activitiescollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at runtime, so an object of another type throws only
            // here.
            pm_activitiescollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; reach entries through Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
