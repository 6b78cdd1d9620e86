/*
 * Adapts an SAP Business One DI API work-order data COM object to the
 * BaseLayer.DI.PM_WorkOrderData interface by forwarding each property and XML method to the
 * wrapped object. The user-fields wrapper is built on first access and registered in the inherited
 * disposables list. The XML file calls and the string-loading call then pass the original object
 * and the method name to the inherited Execute. DisposeImp releases the COM object and clears the
 * reference, so members should not be used after disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Log(LogLevel.Trace)]
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PM_WorkOrderData))]
    class PM_WorkOrderDataSap : BaseCOMBridge, BaseLayer.DI.PM_WorkOrderData
    {
        /// <summary>
        /// Every forwarding property reads and writes through this reference, and
        /// SetOriginalSapObject can replace it.
        /// </summary>
        private SAPbobsCOM.PM_WorkOrderData pm_workorderdata;
        /// <summary>
        /// Kept only on this wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        private BaseLayer.DI.Fields userfields;
        public SAPbobsCOM.PM_WorkOrderData OriginalSapObject
        {
            get
            {
                return pm_workorderdata;
            }
            private set
            {
                pm_workorderdata = value;
            }
        }

        public PM_WorkOrderDataSap(SAPbobsCOM.PM_WorkOrderData __pm_workorderdata)
        {
            pm_workorderdata = __pm_workorderdata;
        }

        public string Token { get => token; set => token = value; }
        public int LineId { get => pm_workorderdata.LineId; }
        public int StageID { get => pm_workorderdata.StageID; set => pm_workorderdata.StageID = value; }
        public int DocNumber { get => pm_workorderdata.DocNumber; set => pm_workorderdata.DocNumber = value; }
        public int DocEntry { get => pm_workorderdata.DocEntry; set => pm_workorderdata.DocEntry = value; }
        public BaseLayer.DI.Fields UserFields
        {
            get
            {
                // The wrapper is cached, so later calls return the same instance. The descriptor's
                // lambda reads the field when it is invoked, so it yields the UserFields of
                // whichever SAP object is current at that time.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pm_workorderdata.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return pm_workorderdata.UserFields; },
                        NameProperty = nameof(UserFields)
                    });
                }
                return userfields;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            pm_workorderdata.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns. ToXMLString and GetXMLSchema skip this
            // step.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return pm_workorderdata.ToXMLString();
            
        }

        public string GetXMLSchema()
        {
            return pm_workorderdata.GetXMLSchema();
            
        }

        public void FromXMLFile(string bstrFileName)
        {
            pm_workorderdata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            pm_workorderdata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            // The COM object is released first, then the reference is nulled.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return pm_workorderdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at runtime, so an object of any other type throws a
            // RuntimeBinderException here.
            pm_workorderdata = (dynamic)newObject;
        }
    }
}
