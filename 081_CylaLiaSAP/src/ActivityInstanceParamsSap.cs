/*
 * Wraps an SAPbobsCOM ActivityInstanceParams COM object behind the CylaLia interface, forwarding
 * ActivityCode, InstanceDate and the XML methods to it. The XML file import, file export and
 * string import methods each call the base Execute with their method name after the COM call.
 * Token lives only on the wrapper. DisposeImp releases the COM object, and the base class can swap
 * it through Get/SetOriginalSapObject.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ActivityInstanceParams))]
    internal class ActivityInstanceParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ActivityInstanceParams
    {
        /// <summary>
        /// Every member except Token reads or writes through this reference. After DisposeImp it is
        /// null, so later calls throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ActivityInstanceParams activityinstanceparams;

        /// <summary>
        /// Held only on the wrapper and never passed to the COM object.
        /// </summary>
        string _Token;
        public SAPbobsCOM.ActivityInstanceParams OriginalSapObject
        {
            get
            {
                return activityinstanceparams;
            }
            private set
            {
                activityinstanceparams = value;
            }
        }

        public ActivityInstanceParamsSap(SAPbobsCOM.ActivityInstanceParams __activityinstanceparams)
        {
            activityinstanceparams = __activityinstanceparams;
        }

        public string Token
        {
            get
            {
                return _Token;
            }
            set
            {
                _Token = value;
            }
        }

        public int ActivityCode
        {
            get
            {
                return activityinstanceparams.ActivityCode;
            }
            set
            {
                activityinstanceparams.ActivityCode = value;
            }
        }

        public DateTime InstanceDate
        {
            get
            {
                return activityinstanceparams.InstanceDate;
            }
            set
            {
                activityinstanceparams.InstanceDate = value;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            activityinstanceparams.ToXMLFile(bstrFileName);
            // Runs only if the COM call returned without throwing.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file methods and FromXMLString, no Execute call follows here or in
            // GetXMLSchema.
            return activityinstanceparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return activityinstanceparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            activityinstanceparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            activityinstanceparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The reference must still be set when released, so nulling comes after.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject((object)OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return (object)activityinstanceparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an incompatible object throws
            // RuntimeBinderException.
            activityinstanceparams = (dynamic)newObject;
        }
    }
}
