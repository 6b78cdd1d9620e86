/*
 * Wraps an SAP DI API PMS_OpenIssueData COM object behind the BaseLayer DI interface, and each
 * property and XML method forwards straight to the held object. Closed is translated between the
 * two BoYesNoEnum types by ConvertEnum. UserFields builds its wrapper on first use and registers
 * it in disposables. The base class reaches the COM object through GetOriginalSapObject and
 * SetOriginalSapObject, and DisposeImp releases it and clears the field, so no member may be used
 * after disposal.
 */
using SAPbobsCOM;
using System;
using CBase = CylaLia.SAP.BaseCom;
using CWrapper = CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [CWrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PMS_OpenIssueData))]
    internal class PMS_OpenIssueDataSap : CBase.BaseCOMBridge, CylaLia.BaseLayer.DI.PMS_OpenIssueData, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The backing field is read by OriginalSapObject and GetOriginalSapObject alike, and the
        /// private setter lets DisposeImp clear it.
        /// </summary>
        private SAPbobsCOM.PMS_OpenIssueData pms_openissuedata; public SAPbobsCOM.PMS_OpenIssueData OriginalSapObject
		{
			get{ return pms_openissuedata; }
			private set{ pms_openissuedata = value; }
		}
		/// <summary>
		/// The token is only stored and returned here, and nothing in this class reads it.
		/// </summary>
		private string token;
	    
	    
		public PMS_OpenIssueDataSap(SAPbobsCOM.PMS_OpenIssueData __pms_openissuedata)
		{
			pms_openissuedata = __pms_openissuedata;
		}

        public string Token
		{
			set{ token = value; }
			get{ return token; }
		}

		public int LineId
		{
			get{ return pms_openissuedata.LineId; }
		}
		
		public int StageID
		{
			get{ return pms_openissuedata.StageID; }
			set{ pms_openissuedata.StageID = value; }
		}
		
		public int Area
		{
			get{ return pms_openissuedata.Area; }
			set{ pms_openissuedata.Area = value; }
		}
		
		public int Priority
		{
			get{ return pms_openissuedata.Priority; }
			set{ pms_openissuedata.Priority = value; }
		}
		
		public string Remarks
		{
			get{ return pms_openissuedata.Remarks; }
			set{ pms_openissuedata.Remarks = value; }
		}
		
		public CylaLia.BaseLayer.DI.BoYesNoEnum Closed
		{
			// The getter and setter convert in opposite directions, so a value round-trips between
			// the SAP enum and the BaseLayer enum.
			get{ return CWrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(pms_openissuedata.Closed); }
			set{ pms_openissuedata.Closed = CWrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
		}
		
		public int SolutionID
		{
			get{ return pms_openissuedata.SolutionID; }
			set{ pms_openissuedata.SolutionID = value; }
		}
		
		public int Responsible
		{
			get{ return pms_openissuedata.Responsible; }
			set{ pms_openissuedata.Responsible = value; }
		}
		
		public int EnteredBy
		{
			get{ return pms_openissuedata.EnteredBy; }
			set{ pms_openissuedata.EnteredBy = value; }
		}
		
		public System.DateTime EnteredDate
		{
			get{ return pms_openissuedata.EnteredDate; }
			set{ pms_openissuedata.EnteredDate = value; }
		}
		
		public double Effort
		{
			get{ return pms_openissuedata.Effort; }
			set{ pms_openissuedata.Effort = value; }
		}


		CylaLia.BaseLayer.DI.Fields userfields;
		public CylaLia.BaseLayer.DI.Fields UserFields
		{
			get{ 
                // On first access the wrapper is built with this instance as its parent and
                // cached, so later reads return the same object and only one descriptor is added.
                if (userfields==null)
                {
                    userfields = CWrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pms_openissuedata.UserFields, this);
                    // The delegate reads pms_openissuedata.UserFields each time it runs, so it
                    // sees whatever object the field holds at that moment.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, NameProperty = "UserFields", GetOriginSAPValueMethod = () => { return pms_openissuedata.UserFields; } });
                }
				return userfields; 
			}
		} 
		public void ToXMLFile(System.String bstrFileName)
		{
		    pms_openissuedata.ToXMLFile(bstrFileName);
		    // Execute is passed the method name after the COM call, and ToXMLString and
		    // GetXMLSchema do not call it.
		    Execute(OriginalSapObject, "ToXMLFile");
		}

		public System.String ToXMLString()
		{
		    return pms_openissuedata.ToXMLString();
		}

		public System.String GetXMLSchema()
		{
		    return pms_openissuedata.GetXMLSchema();
		}

		public void FromXMLFile(System.String bstrFileName)
		{
		    pms_openissuedata.FromXMLFile(bstrFileName);
		    Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(System.String bstrXML)
		{
		    pms_openissuedata.FromXMLString(bstrXML);
		    Execute(OriginalSapObject, "FromXMLString");
		}


        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return pms_openissuedata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type throws
            // here, and a cached userfields wrapper is not rebuilt.
            pms_openissuedata = (dynamic)newObject;
        }
    }
}
