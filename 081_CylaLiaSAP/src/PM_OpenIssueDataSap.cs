using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// Marks this class as the wrapper for SAPbobsCOM.PM_OpenIssueData; every member is logged
    /// through the PostSharp Log aspect.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_OpenIssueData))]
    [Log]
    class PM_OpenIssueDataSap : BaseCOMBridge,PM_OpenIssueData
    {
        /// <summary>
        /// The wrapped COM line; every property and method below reads or writes through it, so it
        /// must be set before use.
        /// </summary>
        SAPbobsCOM.PM_OpenIssueData pm_openissuedata;
        /// <summary>
        /// Holds the authorization token; it is stored and returned here and never passed to the
        /// COM object.
        /// </summary>
        string pcw;
        Fields userfields;

        public SAPbobsCOM.PM_OpenIssueData OriginalSapObject
        {
            get { return pm_openissuedata; }
            private set { pm_openissuedata = value; }
        }

        /**
        * Constructor
        */
        public PM_OpenIssueDataSap(SAPbobsCOM.PM_OpenIssueData __pm_openissuedata)
        {
            // The COM object is stored as given; no null check is made, so a null argument fails
            // only on first member access.
            pm_openissuedata = __pm_openissuedata;
        }

        /**
        * Getter for property Token.<br>
        * return Value for parameter Token
        */
        public String Token
        {

            get
            {
                return pcw;
            }

            /**
            * Setter for property Token.<br>
            * Value:authorization token
            * @param newToken New value for property Token.
            */
            set
            {
                pcw = value;
            }

        }

        /**
        * Getter for parameter LineId
        */
        public int LineId
        {

            get
            {
                // Read-only; the line number is taken from the COM object and cannot be changed
                // through this wrapper.
                return pm_openissuedata.LineId;
            }

        }

        /**
        * Getter for property StageID.<br>
        * return Value for parameter StageID
        */
        public int StageID
        {

            get
            {
                return pm_openissuedata.StageID;
            }

            /**
            * Setter for property StageID.<br>
            * Value:Stage ID
            * @param newStageID New value for property StageID.
            */
            set
            {
                pm_openissuedata.StageID = value;
            }

        }

        /**
        * Getter for property Area.<br>
        * return Value for parameter Area
        */
        public int Area
        {

            get
            {
                return pm_openissuedata.Area;
            }

            /**
            * Setter for property Area.<br>
            * Value:Area ID
            * @param newArea New value for property Area.
            */
            set
            {
                pm_openissuedata.Area = value;
            }

        }

        /**
        * Getter for property Priority.<br>
        * return Value for parameter Priority
        */
        public int Priority
        {

            get
            {
                return pm_openissuedata.Priority;
            }

            /**
            * Setter for property Priority.<br>
            * Value:Priority ID
            * @param newPriority New value for property Priority.
            */
            set
            {
                pm_openissuedata.Priority = value;
            }

        }

        /**
        * Getter for property Remarks.<br>
        * return Value for parameter Remarks
        */
        public String Remarks
        {

            get
            {
                return pm_openissuedata.Remarks;
            }

            /**
            * Setter for property Remarks.<br>
            * Value:Remarks
            * @param newRemarks New value for property Remarks.
            */
            set
            {
                pm_openissuedata.Remarks = value;
            }

        }

        /**
        * Getter for property Closed.<br>
        * return Value for parameter Closed
        */
        public BoYesNoEnum Closed
        {

            get
            {
                // Converts the COM yes/no value to the base-layer enum so callers do not depend on
                // SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(pm_openissuedata.Closed);
            }

            /**
            * Setter for property Closed.<br>
            * Value:Closed
            * @param newClosed New value for property Closed.
            */
            set
            {
                // Converts back to the COM enum before assigning.
                pm_openissuedata.Closed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }

        }

        /**
        * Getter for property SolutionID.<br>
        * return Value for parameter SolutionID
        */
        public int SolutionID
        {

            get
            {
                return pm_openissuedata.SolutionID;
            }

            /**
            * Setter for property SolutionID.<br>
            * Value:Solution ID
            * @param newSolutionID New value for property SolutionID.
            */
            set
            {
                pm_openissuedata.SolutionID = value;
            }

        }

        /**
        * Getter for property Responsible.<br>
        * return Value for parameter Responsible
        */
        public int Responsible
        {

            get
            {
                return pm_openissuedata.Responsible;
            }

            /**
            * Setter for property Responsible.<br>
            * Value:Solve user
            * @param newResponsible New value for property Responsible.
            */
            set
            {
                pm_openissuedata.Responsible = value;
            }

        }

        /**
        * Getter for property EnteredBy.<br>
        * return Value for parameter EnteredBy
        */
        public int EnteredBy
        {

            get
            {
                return pm_openissuedata.EnteredBy;
            }

            /**
            * Setter for property EnteredBy.<br>
            * Value:User who enterd issue
            * @param newEnteredBy New value for property EnteredBy.
            */
            set
            {
                pm_openissuedata.EnteredBy = value;
            }

        }

        /**
        * Getter for property EnteredDate.<br>
        * return Value for parameter EnteredDate
        */
        public DateTime EnteredDate
        {

            get
            {
                // Passed through unchanged; no time-zone or date-only handling is applied here.
                return pm_openissuedata.EnteredDate;
            }

            /**
            * Setter for property EnteredDate.<br>
            * Value:Entered date
            * @param newEnteredDate New value for property EnteredDate.
            */
            set
            {
                pm_openissuedata.EnteredDate = value;
            }

        }

        /**
        * Getter for property Effort.<br>
        * return Value for parameter Effort
        */
        public double Effort
        {

            get
            {
                return pm_openissuedata.Effort;
            }

            /**
            * Setter for property Effort.<br>
            * Value:Effort
            * @param newEffort New value for property Effort.
            */
            set
            {
                pm_openissuedata.Effort = value;
            }

        }

        /**
        * Getter for UserFields
        */
        public Fields UserFields
        {

            get
            {
                // The check is not synchronized, so two threads reading this property at once
                // could each create and register a wrapper.
                if (userfields == null)
                {
                    // Created only on first access and then reused, so every caller shares one
                    // wrapper over the same COM user-field collection.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pm_openissuedata.UserFields, this);
                    // Registering the wrapper in disposables ties its release to this object's
                    // disposal; the getter delegate lets the entry re-read the current user-field
                    // collection instead of keeping a fixed reference.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => pm_openissuedata.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return ((Fields) userfields);
            }

        }

        /**
        * Method void ToXMLFile
        */
        public void ToXMLFile(String bstrFileName)
        {
            pm_openissuedata.ToXMLFile(bstrFileName);
            // The file is written first; Execute then runs against the wrapped object under the
            // name "ToXMLFile", so any follow-up handling happens only after the export call has
            // returned.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /**
        * Method String ToXMLString
        */
        public String ToXMLString()
        {
            // Unlike the file and import methods, this passes the result straight through with no
            // Execute call.
            return pm_openissuedata.ToXMLString();
        }

        /**
        * Method String GetXMLSchema
        */
        public String GetXMLSchema()
        {
            return pm_openissuedata.GetXMLSchema();
        }

        /**
        * Method void FromXMLFile
        */
        public void FromXMLFile(String bstrFileName)
        {
            pm_openissuedata.FromXMLFile(bstrFileName);
            // After the import has filled the wrapped object, Execute is called with the operation
            // name; if the import throws, Execute is not reached.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /**
        * Method void FromXMLString
        */
        public void FromXMLString(String bstrXML)
        {
            pm_openissuedata.FromXMLString(bstrXML);
            // Same order as FromXMLFile: load the XML into the wrapped object, then call Execute
            // with the operation name.
            Execute(OriginalSapObject, "FromXMLString");
        }

        /**
        * DisposeImp
        */
        public override void DisposeImp()
        {
            // Releases the COM object this wrapper holds; clearing the field afterwards makes
            // later property access fail at once rather than reach a released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        /**
        * GetOriginalSapObject
        */
        public override object GetOriginalSapObject()
        {
            return pm_openissuedata;
        }

        /**
        * SetOriginalSapObject
        */
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if the argument is not an
            // SAPbobsCOM.PM_OpenIssueData; a null argument is accepted and clears the wrapped
            // object.
            pm_openissuedata = (SAPbobsCOM.PM_OpenIssueData) newObject;
        }
    }
}
