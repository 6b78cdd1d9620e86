/*
 * Adapts a SAP Business One DI API ECMActionStatusData COM object to the
 * CylaLia.BaseLayer.DI.ECMActionStatusData interface. Most properties read and write straight
 * through to the wrapped object, while ActStatus converts between the two libraries' enum types.
 * Token is held only in this wrapper and never reaches the COM object. The XML import and file
 * export methods call the COM method first, then pass the object and method name to the inherited
 * Execute.
 */
using System;

using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAP type that this class stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ECMActionStatusData))]
    class ECMActionStatusDataSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ECMActionStatusData
    {
        private SAPbobsCOM.ECMActionStatusData ecmactionstatusdata;
        public SAPbobsCOM.ECMActionStatusData OriginalSapObject
        {
            get { return this.ecmactionstatusdata; }
            private set { this.ecmactionstatusdata = value; }
        }
        public ECMActionStatusDataSap( SAPbobsCOM.ECMActionStatusData __ecmactionstatusdata ) :  base( )
        {
           this.ecmactionstatusdata = __ecmactionstatusdata; 
        }
        #region ECMActionStatusData Members
        private string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        /// <summary>
        /// Read-only here, since the interface exposes only a getter for the entry key.
        /// </summary>
        public int AbsEntry
        {
            get { return this.ecmactionstatusdata.AbsEntry; }
        }

        public CylaLia.BaseLayer.DI.EcmActionStatusEnum ActStatus
        {
            get
            {
                // Converts the SAP enum value into the base-layer enum on read.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EcmActionStatusEnum>(this.ecmactionstatusdata.ActStatus);
            }
            set
            {
                // Converts in the opposite direction on write, so both enums must share the
                // members being converted.
                this.ecmactionstatusdata.ActStatus = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EcmActionStatusEnum>(value);
            }
        }

        public string ReportID
        {
            get { return this.ecmactionstatusdata.ReportID; }
            set
            {
                this.ecmactionstatusdata.ReportID = value;
            }
        }

        public DateTime ReceivDate
        {
            get { return this.ecmactionstatusdata.ReceivDate; }
            set
            {
                this.ecmactionstatusdata.ReceivDate = value;
            }
        }

        public string ActMessage
        {
            get { return this.ecmactionstatusdata.ActMessage; }
            set
            {
                this.ecmactionstatusdata.ActMessage = value;
            }
        }

        #endregion

        #region IBaseSap Members

        public void ToXMLFile(string bstrFileName)
        {
            this.ecmactionstatusdata.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned, with the method name passed as a
            // label.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the import and file methods, this returns the COM result without calling
            // Execute.
            return this.ecmactionstatusdata.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.ecmactionstatusdata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.ecmactionstatusdata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.ecmactionstatusdata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After release, the reference is cleared, so any member used afterwards dereferences
            // null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.ecmactionstatusdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at run time, so an incompatible object fails here, not
            // at compile time.
            this.ecmactionstatusdata = (dynamic)newObject;
        }
        #endregion
    }
}
