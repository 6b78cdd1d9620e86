/*
 * Adapts a SAPbobsCOM ReportTypeParams COM object to the ReportTypeParams interface by forwarding
 * each property and XML call to one wrapped instance. The constructor, SetOriginalSapObject and
 * the OriginalSapObject setter all write the same field, so every member uses whichever object was
 * stored last. FromXMLFile, FromXMLString and ToXMLFile also pass the object and their own method
 * name to the base class's Execute. DisposeImp releases the COM object and clears the field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ReportTypeParams))]

    class ReportTypeParamsSap : BaseCOMBridge, ReportTypeParams, IBaseSap
    {
        SAPbobsCOM.ReportTypeParams reporttypeparams;
        public SAPbobsCOM.ReportTypeParams OriginalSapObject
        {
            get
            { return this.reporttypeparams; }
            private set
            { this.reporttypeparams = value; }
        }

        public ReportTypeParamsSap(SAPbobsCOM.ReportTypeParams __reporttypeparams)
        {
            this.reporttypeparams = __reporttypeparams;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never sent to or read from the COM object.
        /// </summary>
        private string _Token;
        public string Token { get { return this._Token; } set { this._Token = value; } }

        public string TypeCode
        {
            get { return reporttypeparams.TypeCode; }

            set { this.reporttypeparams.TypeCode = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.reporttypeparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        #region IReportTypeParams members

        public string TypeName
        {
            get { return this.reporttypeparams.TypeName; }
        }

        public string AddonName
        {
            get { return this.reporttypeparams.AddonName; }
        }

        public string AddonFormType
        {
            get { return this.reporttypeparams.AddonFormType; }
        }

        public string MenuID
        {
            get { return this.reporttypeparams.MenuID; }
        }
        #endregion

        public string ToXMLString()
        {
            // Unlike the file and FromXMLString calls, this and GetXMLSchema return the COM result
            // without calling Execute.
            string sResult = this.reporttypeparams.ToXMLString();
            return sResult;
        }
        public string GetXMLSchema()
        {
            string sResult = this.reporttypeparams.GetXMLSchema();
            return sResult;
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.reporttypeparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.reporttypeparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        #region Dispose

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the field makes GetOriginalSapObject return null afterwards rather than a
            // released COM object.
            this.OriginalSapObject = null;
        }

        #endregion Dispose

        #region IBaseSAP Members
        public override object GetOriginalSapObject()
        {
            return this.reporttypeparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // With the dynamic cast, the type check happens at run time, so an object that doesn't
            // convert to SAPbobsCOM.ReportTypeParams fails here during assignment.
            this.reporttypeparams = (dynamic)newObject;
        }

        #endregion IBaseSAP Members
    }
}
