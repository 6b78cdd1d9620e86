/*
 * Wraps a SAPbobsCOM ActivityInstancesListParams COM object so callers work through the
 * ActivityInstancesListParams interface instead of the COM type. StartDate, InstanceCount and the
 * XML methods all forward straight to the single held object. Token is kept only in this wrapper.
 * The held reference can be swapped through SetOriginalSapObject, and DisposeImp releases it and
 * sets it to null, so nothing should be called on the wrapper after disposal.
 */
using CylaLia.BaseLayer.DI;
using System;
using SapCom = CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ActivityInstancesListParams))]
    class ActivityInstancesListParamsSap : BaseCom.BaseCOMBridge, ActivityInstancesListParams
    {
        private SAPbobsCOM.ActivityInstancesListParams activityinstanceslistparams;
        /// <summary>
        /// Stored only here and never copied to the COM object, so the XML output does not include
        /// it.
        /// </summary>
        private string token;
        public SAPbobsCOM.ActivityInstancesListParams OriginalSapObject
        {
            get
            {
                return this.activityinstanceslistparams;
            }
            // Private so that only this class can clear or replace the reference, as DisposeImp
            // does.
            private set
            {
                this.activityinstanceslistparams = (SAPbobsCOM.ActivityInstancesListParams)value;
            }
        }

        /// <summary>
        /// The argument is stored without a null check, so a null here surfaces as a
        /// NullReferenceException on the first forwarded member.
        /// </summary>
        public ActivityInstancesListParamsSap(SAPbobsCOM.ActivityInstancesListParams __activityinstanceslistparams)
        {
            activityinstanceslistparams = __activityinstanceslistparams;
        }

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
        public DateTime StartDate
        {
            get
            {
                return activityinstanceslistparams.StartDate;
            }
            set
            {
                activityinstanceslistparams.StartDate = value;
            }
        }
        public int InstanceCount
        {
            get
            {
                return activityinstanceslistparams.InstanceCount;
            }
            set
            {
                activityinstanceslistparams.InstanceCount = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            activityinstanceslistparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            var functionReturnValue = default(string);
            functionReturnValue = activityinstanceslistparams.ToXMLString();
            return functionReturnValue;
        }
        public string GetXMLSchema()
        {
            var functionReturnValue = default(string);
            functionReturnValue = activityinstanceslistparams.GetXMLSchema();
            return functionReturnValue;
        }
        public void FromXMLFile(string bstrFileName)
        {
            activityinstanceslistparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            activityinstanceslistparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// After this runs the field is null, and any later forwarded property or method throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            SapCom.Memory.ReleaseCOMObject((SAPbobsCOM.ActivityInstancesListParams)OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var functionReturnValue = default(object);
            functionReturnValue = activityinstanceslistparams;
            return functionReturnValue;
        }

        /// <summary>
        /// Only swaps the reference and leaves the previous object as it was; an object of any
        /// other type throws InvalidCastException at the cast.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            activityinstanceslistparams = (SAPbobsCOM.ActivityInstancesListParams)newObject;
        }
    }
}
