/*
 * Exposes a SAP Business One time sheet line COM object through the
 * CylaLia.BaseLayer.DI.PM_TimeSheetLineData interface by forwarding each property and method to
 * one held COM reference. The constructor stores that reference, and the property accessors read
 * and write it directly. The enum-typed FullDay property is translated between the two BoYesNoEnum
 * types on each access. The XML load and file-export methods also pass the COM object and the
 * operation name to the inherited Execute after the COM call returns. DisposeImp releases the COM
 * object and clears the reference, so the wrapper must not be used afterwards.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    ///<summary>
    /// Wrapper for the Sap object: PM_TimeSheetLineData
    /// <br/>Target wrapper type: CylaLia.BaseLayer.DI.PM_TimeSheetLineData.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PM_TimeSheetLineData))]

    internal class PM_TimeSheetLineDataSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PM_TimeSheetLineData
    {
        #region COM Object

        /// <summary>
        /// The single wrapped COM instance that every member reads or writes; it is null after
        /// DisposeImp, and any member access then throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.PM_TimeSheetLineData pm_timesheetlinedata;

        public override object GetOriginalSapObject()
        {
            return pm_timesheetlinedata;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; a null passes the
        /// cast and clears the reference, which is how DisposeImp empties it.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            pm_timesheetlinedata = (SAPbobsCOM.PM_TimeSheetLineData)newObject;
        }

        public SAPbobsCOM.PM_TimeSheetLineData OriginalSapObject
        {
            get
            {
                return pm_timesheetlinedata;
            }
            // Private so only this class replaces the wrapped object; routing through
            // SetOriginalSapObject keeps one place that assigns the field.
            private set
            {
                SetOriginalSapObject(value);
            }
        }
        #endregion


        /// <summary>
        /// Stores the reference straight into the field without going through SetOriginalSapObject;
        /// the wrapper does not create the COM object itself.
        /// </summary>
        public PM_TimeSheetLineDataSap(SAPbobsCOM.PM_TimeSheetLineData __pm_timesheetlinedata) : base()
        {
            pm_timesheetlinedata = __pm_timesheetlinedata;
        }

        #region Properties

        /// <summary>
        /// Held only on the wrapper and never passed to the COM object, so it is not written out by
        /// the XML export methods nor restored by the XML load methods.
        /// </summary>
        private string token;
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

        /// <summary>
        /// Read-only here because no setter is defined; the value always comes from the COM object.
        /// </summary>
        public int LineId
        {
            get
            {
                return pm_timesheetlinedata.LineId;
            }
        }

        public System.DateTime Date
        {
            get
            {
                return pm_timesheetlinedata.Date;
            }
            set
            {
                pm_timesheetlinedata.Date = value;
            }
        }

        public int ActivityType
        {
            get
            {
                return pm_timesheetlinedata.ActivityType;
            }
            set
            {
                pm_timesheetlinedata.ActivityType = value;
            }
        }

        public string LaborItem
        {
            get
            {
                return pm_timesheetlinedata.LaborItem;
            }
            set
            {
                pm_timesheetlinedata.LaborItem = value;
            }
        }

        public System.DateTime StartTime
        {
            get
            {
                return pm_timesheetlinedata.StartTime;
            }
            set
            {
                pm_timesheetlinedata.StartTime = value;
            }
        }

        public System.DateTime EndTime
        {
            get
            {
                return pm_timesheetlinedata.EndTime;
            }
            set
            {
                pm_timesheetlinedata.EndTime = value;
            }
        }

        public int Workorder
        {
            get
            {
                return pm_timesheetlinedata.Workorder;
            }
            set
            {
                pm_timesheetlinedata.Workorder = value;
            }
        }

        public int ServiceCall
        {
            get
            {
                return pm_timesheetlinedata.ServiceCall;
            }
            set
            {
                pm_timesheetlinedata.ServiceCall = value;
            }
        }

        public string CostCenter
        {
            get
            {
                return pm_timesheetlinedata.CostCenter;
            }
            set
            {
                pm_timesheetlinedata.CostCenter = value;
            }
        }

        public string FinancialProject
        {
            get
            {
                return pm_timesheetlinedata.FinancialProject;
            }
            set
            {
                pm_timesheetlinedata.FinancialProject = value;
            }
        }

        public int Location
        {
            get
            {
                return pm_timesheetlinedata.Location;
            }
            set
            {
                pm_timesheetlinedata.Location = value;
            }
        }

        public string GPSData
        {
            get
            {
                return pm_timesheetlinedata.GPSData;
            }
            set
            {
                pm_timesheetlinedata.GPSData = value;
            }
        }

        public int Branch
        {
            get
            {
                return pm_timesheetlinedata.Branch;
            }
            set
            {
                pm_timesheetlinedata.Branch = value;
            }
        }

        public System.DateTime Break
        {
            get
            {
                return pm_timesheetlinedata.Break;
            }
            set
            {
                pm_timesheetlinedata.Break = value;
            }
        }

        public System.DateTime NonBillableTime
        {
            get
            {
                return pm_timesheetlinedata.NonBillableTime;
            }
            set
            {
                pm_timesheetlinedata.NonBillableTime = value;
            }
        }

        /// <summary>
        /// EffectiveTime and BillableTime are read-only; both return what the COM object reports,
        /// and nothing is computed in this class.
        /// </summary>
        public System.DateTime EffectiveTime
        {
            get
            {
                return pm_timesheetlinedata.EffectiveTime;
            }
        }

        public System.DateTime BillableTime
        {
            get
            {
                return pm_timesheetlinedata.BillableTime;
            }
        }

        /// <summary>
        /// Each get and set converts between the SAPbobsCOM and CylaLia BoYesNoEnum types with
        /// Wrapper.ConvertEnum, so callers never handle the COM enum type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum FullDay
        {
            get
            {
                return SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(pm_timesheetlinedata.FullDay);
            }
            set
            {
                pm_timesheetlinedata.FullDay = SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// The COM export runs first; Execute is then called with the name "ToXMLFile", and it is
        /// not reached if the export throws.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            pm_timesheetlinedata.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// ToXMLString and GetXMLSchema return the COM result directly and, unlike the file and
        /// load methods, make no Execute call.
        /// </summary>
        public string ToXMLString()
        {
            return pm_timesheetlinedata.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pm_timesheetlinedata.GetXMLSchema();
        }

        /// <summary>
        /// Loading replaces the COM object's field values; Execute follows with "FromXMLFile" only
        /// once the load has returned without throwing.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            pm_timesheetlinedata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// Same order as FromXMLFile: the COM load from the given XML text, then Execute with
        /// "FromXMLString".
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            pm_timesheetlinedata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        /// <summary>
        /// Releases the COM object before setting the reference to null through the private setter;
        /// the order matters because clearing first would pass null to ReleaseCOMObject.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

    }
}
