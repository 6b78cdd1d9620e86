using System;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The ReportLayoutParams object contains the properties of a layout
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ReportLayoutParams))]
    internal class ReportLayoutParamsSap : BaseCOMBridge, ReportLayoutParams
    {

        SAPbobsCOM.ReportLayoutParams reportlayoutparams;


        /// <summary>
        /// Gets or sets original SAP object
        /// </summary>
        public SAPbobsCOM.ReportLayoutParams OriginalSapObject
        {
            get { return reportlayoutparams; }
            private set { reportlayoutparams = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="__reportlayoutparams">::SAPbobsCOM.ReportLayoutParams object</param>
        public ReportLayoutParamsSap(SAPbobsCOM.ReportLayoutParams __reportlayoutparams)
        {
            reportlayoutparams = __reportlayoutparams;
        }


        /// <summary>
        /// The token is kept only on this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        /// <summary>
        /// Gets or sets references token
        /// </summary>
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
        /// Gets or set a unique identifier of the selected layout
        /// </summary>
        public string LayoutCode
        {
            get
            {
                return reportlayoutparams.LayoutCode;
            }

            set
            {
                // The code is written straight to the COM object, and nothing here checks it for
                // errors.
                reportlayoutparams.LayoutCode = value;
            }
        }


        /// <summary>
        /// Gets a logical name of the selected layout
        /// </summary>
        public string LayoutName
        {
            get
            {
                return reportlayoutparams.LayoutName;
            }

        }


        /// <summary>
        /// Gets the category of the report
        /// </summary>
        public ReportLayoutCategoryEnum Category
        {
            get
            {
                // The category value is mapped to this library's own enum, so callers never depend
                // on the SAPbobsCOM type.
                return Wrapper.Wrapper.ConvertEnum<ReportLayoutCategoryEnum>(reportlayoutparams.Category);
            }
        }


        /// <summary>
        /// This function saves the report to the same folder you pressed 'Export to file' button
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            const String Method = "ToXMLFile";

            reportlayoutparams.ToXMLFile(bstrFileName);
            // Execute runs only after the export call returns, so it checks the result of that
            // call on the same COM object.
            Execute(OriginalSapObject, Method);
        }


        /// <summary>
        /// This function exports the report from the bstrXML string
        /// </summary>
        public string ToXMLString()
        {
            // Unlike the file and import methods, this result is returned directly and no Execute
            // check follows it.
            return reportlayoutparams.ToXMLString();
        }


        /// <summary>
        /// Gets the xml schema
        /// </summary>
        public string GetXMLSchema()
        {
            return reportlayoutparams.GetXMLSchema();
        }


        /// <summary>
        /// Applies all the properties that have been changed since the method was created. If the report is being imported, the tag must exist in the import file
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            const String Method = "FromXMLFile";
            reportlayoutparams.FromXMLFile(bstrFileName);
            // The import is checked right away, so the next caller never sees the layout after a
            // failed load.
            Execute(OriginalSapObject, Method);
        }


        /// <summary>
        /// Accesses a string of a report file, which will be imported. Layout properties, which have been changed since creating a layout, are imported
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            const String Method = "FromXMLString";
            reportlayoutparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, Method);
        }


        /// <summary>
        /// Public members from BaseSap interface.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after the release means any later member access throws a
            // NullReferenceException instead of reaching a released COM object.
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns wrapped COM original object.
        /// </summary>
        /// <returns>Original SAP COM object</returns>
        public override object GetOriginalSapObject()
        {
            return reportlayoutparams;
        }

        /// <summary>
        /// Sets reference of Wrappers COM original object
        /// </summary>
        /// <param name="newObject">Original COM object</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not a
            // ReportLayoutParams fails here with a runtime binder error, not at compile time.
            reportlayoutparams = (dynamic)newObject;
        }
    }
}
