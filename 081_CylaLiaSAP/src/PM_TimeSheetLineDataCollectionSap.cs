/*
 * Wraps an SAP Business One DI API timesheet line collection behind the CylaLia DI interface and
 * forwards each member to the held COM object. Item and Add wrap the returned line through
 * Wrapper.GetWrapper with this collection as parent. They then record the wrapper in disposables
 * and call Execute with the method name. ToXMLFile and Remove also call Execute, while Count,
 * ToXMLString and GetXMLSchema only return the COM result. DisposeImp releases the COM object, so
 * members must not be used afterwards.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using DIObject = CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_TimeSheetLineDataCollection))]
    class PM_TimeSheetLineDataCollectionSap: BaseCOMBridge, DIObject.PM_TimeSheetLineDataCollection
    {

        /// <summary>
        /// Read directly by every forwarding member; assigned by the constructor and
        /// SetOriginalSapObject, and set to null by DisposeImp.
        /// </summary>
        private SAPbobsCOM.PM_TimeSheetLineDataCollection pm_timesheetlinedatacollection;
        public SAPbobsCOM.PM_TimeSheetLineDataCollection OriginalSapObject 
        {
            get { return pm_timesheetlinedatacollection; }
            private set
            {
                pm_timesheetlinedatacollection = value;
            }
        }

        public PM_TimeSheetLineDataCollectionSap(SAPbobsCOM.PM_TimeSheetLineDataCollection __pm_timesheetlinedatacollection)
        {
            this.OriginalSapObject = __pm_timesheetlinedatacollection;

        }

        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return pm_timesheetlinedatacollection.Count; }
        }



        public DIObject.PM_TimeSheetLineData Item(object vtIndex)
        {

            // vtIndex goes to the COM collection unchanged, so valid index forms and out-of-range
            // behaviour are those of the SAP collection.
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_TimeSheetLineData>(pm_timesheetlinedatacollection.Item(vtIndex),this);

            // The lambda captures vtIndex and calls Item again whenever it is invoked, yielding a
            // new COM reference rather than this wrapper's.
            disposables.Add(new DisposeDecriptor() { BaseObject = (wrapper), NameMethod = "Item", GetOriginSAPValueMethod = () => { return pm_timesheetlinedatacollection.Item(vtIndex); } });
            Execute(this.OriginalSapObject, "Item");


            return wrapper;

        }


        public DIObject.PM_TimeSheetLineData Add()
        {

            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_TimeSheetLineData>(pm_timesheetlinedatacollection.Add(), this);

            disposables.Add(new DisposeDecriptor() { BaseObject = (wrapper), NameMethod = "Add", GetOriginSAPValueMethod = () => { return pm_timesheetlinedatacollection.Add(); } });
            Execute(this.OriginalSapObject, "Add");


            return wrapper;

        }


        public void ToXMLFile(string bstrFileName)
        {
            pm_timesheetlinedatacollection.ToXMLFile(bstrFileName);

            Execute(this.OriginalSapObject, "ToXMLFile");


        }

        public string ToXMLString()
        {
            return pm_timesheetlinedatacollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pm_timesheetlinedatacollection.GetXMLSchema();
        }

        public void Remove(object vtIndex)
        {
            pm_timesheetlinedatacollection.Remove(vtIndex);

            Execute(this.OriginalSapObject, "Remove");

        }


        public override void DisposeImp()
        {
            // Releases the COM reference before the field is cleared; afterwards Count and the
            // other members dereference null.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return pm_timesheetlinedatacollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws
            // at this assignment.
            pm_timesheetlinedatacollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
