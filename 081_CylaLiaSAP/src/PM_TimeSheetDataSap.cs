/*
 * Wraps a SAPbobsCOM PM_TimeSheetData COM object behind the CylaLia.BaseLayer.DI.PM_TimeSheetData
 * interface. Most properties read and write straight through to the COM object, and enum values
 * are converted between the two enum types on every access. The line collection is wrapped lazily
 * on first read and registered in the base class's disposables list. The XML load and save calls
 * go to the COM object first and then call Execute. DisposeImp releases the COM object, so no
 * forwarding member should be used after disposal.
 */
using System;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_TimeSheetData))]
    [Log("detailed")]
    internal class PM_TimeSheetDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PM_TimeSheetData
    {

        /// <summary>
        /// The single COM reference that every forwarding member, OriginalSapObject and
        /// GetOriginalSapObject read; SetOriginalSapObject and DisposeImp replace it.
        /// </summary>
        private SAPbobsCOM.PM_TimeSheetData pm_timesheetdata;
        /// <summary>
        /// Backing store for Token, which lives only on this wrapper and is never passed to the COM
        /// object.
        /// </summary>
        private string pge;
        /// <summary>
        /// Cached wrapper for the line collection; it stays null until
        /// PM_TimeSheetLineDataCollection is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.PM_TimeSheetLineDataCollection pm_timesheetlinedatacollection;

        public SAPbobsCOM.PM_TimeSheetData OriginalSapObject
        {
            get
            {
                return pm_timesheetdata;
            }
            // Private so that only this class, through DisposeImp, can clear the reference.
            private set
            {
                pm_timesheetdata = value;
            }
        }

        public PM_TimeSheetDataSap(SAPbobsCOM.PM_TimeSheetData __pm_timesheetdata)
        {
            pm_timesheetdata = __pm_timesheetdata;
        }
        #region IPM_TimeSheetData Members

        public string Token
        {
            get
            {
                return pge;
            }
            set
            {
                pge = value;
            }
        }

        public int AbsEntry
        {
            get
            {
                return pm_timesheetdata.AbsEntry;
            }
            set
            {
                pm_timesheetdata.AbsEntry = value;
            }
        }

        public int DocNumber
        {
            get
            {
                return pm_timesheetdata.DocNumber;
            }
        }

        public CylaLia.BaseLayer.DI.TimeSheetTypeEnum TimeSheetType
        {
            get
            {
                // The getter boxes the SAP value to object for ConvertEnum, and the setter does
                // the same in the other direction, so both enum types must stay convertible by
                // Wrapper.ConvertEnum.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TimeSheetTypeEnum>((object)pm_timesheetdata.TimeSheetType);
            }
            set
            {
                pm_timesheetdata.TimeSheetType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TimeSheetTypeEnum>((object)value);
            }
        }

        public int UserID
        {
            get
            {
                return pm_timesheetdata.UserID;
            }
            set
            {
                pm_timesheetdata.UserID = value;
            }
        }

        public string LastName
        {
            get
            {
                return pm_timesheetdata.LastName;
            }
            set
            {
                pm_timesheetdata.LastName = value;
            }
        }

        public string FirstName
        {
            get
            {
                return pm_timesheetdata.FirstName;
            }
            set
            {
                pm_timesheetdata.FirstName = value;
            }
        }

        public int Department
        {
            get
            {
                return pm_timesheetdata.Department;
            }
            set
            {
                pm_timesheetdata.Department = value;
            }
        }

        public DateTime DateFrom
        {
            get
            {
                return pm_timesheetdata.DateFrom;
            }
            set
            {
                pm_timesheetdata.DateFrom = value;
            }
        }

        public DateTime Dateto
        {
            get
            {
                return pm_timesheetdata.Dateto;
            }
            set
            {
                pm_timesheetdata.Dateto = value;
            }
        }

        public CylaLia.BaseLayer.DI.PM_TimeSheetLineDataCollection PM_TimeSheetLineDataCollection
        {
            get 
            {
                // The wrapper is built once with this object as its parent, and later reads return
                // the same instance.
                if (pm_timesheetlinedatacollection == null)
                {
                    pm_timesheetlinedatacollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_TimeSheetLineDataCollection>(pm_timesheetdata.PM_TimeSheetLineDataCollection, this);
                    // The descriptor's lambda reads the COM property again each time it is called
                    // rather than holding the collection object fetched above.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_timesheetlinedatacollection,
                        GetOriginSAPValueMethod = () => pm_timesheetdata.PM_TimeSheetLineDataCollection,
                        NameProperty = "PM_TimeSheetLineDataCollection"
                    });
                }
				return pm_timesheetlinedatacollection;
            }
        }

        public string SAPPassport
        {
            get 
            {
                return pm_timesheetdata.SAPPassport;
            }
        }

        public int AttachmentEntry
        {
            get
            {
                return pm_timesheetdata.AttachmentEntry;
            }
            set
            {
                pm_timesheetdata.AttachmentEntry = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            pm_timesheetdata.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if ToXMLFile throws;
            // FromXMLFile and FromXMLString follow the same order.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and load methods, ToXMLString and GetXMLSchema return the COM result
            // without calling Execute.
            return pm_timesheetdata.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pm_timesheetdata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            pm_timesheetdata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            pm_timesheetdata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion

        /// <summary>
        /// Releasing resources
        /// </summary>
        public override void DisposeImp()
        {
            // After this runs, OriginalSapObject and GetOriginalSapObject return null, and any
            // forwarding property would throw NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return pm_timesheetdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type, while null is
            // stored as is; the cached line collection wrapper is left unchanged.
            pm_timesheetdata = (SAPbobsCOM.PM_TimeSheetData)newObject;
        }
    }
}
