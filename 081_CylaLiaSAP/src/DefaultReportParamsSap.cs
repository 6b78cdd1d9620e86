/*
 * Adapts a SAP Business One DefaultReportParams COM object to the CylaLia interface by forwarding
 * each property and XML call to the held object; only Token is stored in the wrapper itself. After
 * DisposeImp the field is null, so members fail until SetOriginalSapObject supplies a new object.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DefaultReportParams))]
    class DefaultReportParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DefaultReportParams
    {
        /// <summary>
        /// The one COM instance all members use; it is replaced only by the constructor, DisposeImp
        /// and SetOriginalSapObject.
        /// </summary>
        SAPbobsCOM.DefaultReportParams defaultreportparams;
        public new SAPbobsCOM.DefaultReportParams OriginalSapObject
        {
            get { return defaultreportparams; }
            private set { defaultreportparams = value; }
        }

        public DefaultReportParamsSap(SAPbobsCOM.DefaultReportParams __defaultreportparams)
        {
            defaultreportparams = __defaultreportparams;
        }

        /// <summary>
        /// Kept only in this wrapper, so XML import and export neither read nor change it.
        /// </summary>
        string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string ReportCode
        {
            get
            {
                return defaultreportparams.ReportCode;
            }

            set
            {
                defaultreportparams.ReportCode = value;
            }
        }

        public string LayoutCode
        {
            get
            {
                return defaultreportparams.LayoutCode;
            }

            set
            {
                defaultreportparams.LayoutCode = value;
            }
        }

        public int UserID
        {
            get
            {
                return defaultreportparams.UserID;
            }

            set
            {
                defaultreportparams.UserID = value;
            }
        }

        public string CardCode
        {
            get
            {
                return defaultreportparams.CardCode;
            }

            set
            {
                defaultreportparams.CardCode = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            defaultreportparams.ToXMLFile(bstrFileName);
            // Execute gets the object after the export has run; the same order holds in both From
            // methods.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file methods and FromXMLString, this and GetXMLSchema skip Execute.
            return defaultreportparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return defaultreportparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            defaultreportparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            defaultreportparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clearing the field after release keeps the released object from being reused.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return defaultreportparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type fails
            // here.
            defaultreportparams = (dynamic)newObject;
        }
    }
}
