/*
 * Wraps an SAP Business One DI API ServiceCallActivities COM object behind the CylaLia
 * ServiceCallActivities interface. Properties read or write straight through to the COM object,
 * and each line operation calls the COM method first and then hands the object and method name to
 * the base bridge's Execute. UserFields is wrapped lazily and registered in the base class's
 * disposables.
 */
using System;
using System.Timers;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP

{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallActivities))]
    class ServiceCallActivitiesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallActivities
    {
        #region DCl
        /// <summary>
        /// Every member reads this field, and SetOriginalSapObject replaces it.
        /// </summary>
        private SAPbobsCOM.ServiceCallActivities servicecallactivities;
        public SAPbobsCOM.ServiceCallActivities OriginalSapObject
        {
            get { return servicecallactivities; }
            private set { servicecallactivities = value; }
        }

        private string token;
        private CylaLia.BaseLayer.DI.UserFields userfields;

        #endregion DCL


        #region CTOR
        public ServiceCallActivitiesSap(SAPbobsCOM.ServiceCallActivities __servicecallactivities)
        {
            OriginalSapObject = __servicecallactivities;
        }
        #endregion CTOR

        #region PROPS
        public string Token { get { return token; } set { token = value; } }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Created on first access and cached, so later calls return the same wrapper and
                // register no duplicate descriptor.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(servicecallactivities.UserFields, this);
                    // The lambda reads the field each time it runs, so it returns the current
                    // object's UserFields even after SetOriginalSapObject swaps it.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return servicecallactivities.UserFields; }, NameProperty = "UserFields" });

                }
                return userfields;
            }
        }

        public int Count { get { return servicecallactivities.Count; } }

        public int LineNum { get { return servicecallactivities.LineNum; } }

        public int ActivityCode { get { return servicecallactivities.ActivityCode; } set { servicecallactivities.ActivityCode = value; } }


        #endregion PROPS
        #region METHODS
        public void SetCurrentLine(int LineNum)
        {
            servicecallactivities.SetCurrentLine(LineNum);
            // Runs only after the COM call returns, so a COM exception skips it.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            servicecallactivities.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            servicecallactivities.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, members that read the field have no object to call.
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return servicecallactivities;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, and an object of another type throws.
            servicecallactivities = (dynamic)newObject;
        }


        #endregion METHODS
    }
}
