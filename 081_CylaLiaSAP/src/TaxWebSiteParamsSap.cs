/*
 * Wraps an SAP Business One DI API TaxWebSiteParams COM object behind the CylaLia DI interface,
 * forwarding AbsEntry, WebSiteName and the XML methods to the held object. Every member reads the
 * single field set by the constructor or replaced through SetOriginalSapObject. DisposeImp
 * releases that object and clears the field. Token is kept only in this wrapper.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Interop = SAPbobsCOM;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(TaxWebSiteParams))]
    [Log]
    class TaxWebSiteParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxWebSiteParams
    {
        #region HelperInstances
        private TaxWebSiteParams taxwebsiteparams;
        #endregion
        #region Other
        public TaxWebSiteParams OriginalSapObject
        {
            get { return taxwebsiteparams; }
            private set { taxwebsiteparams = value; }
        }


        /// <summary>
        /// Backing value for Token; it stays in this wrapper and is never passed to the SAP object.
        /// </summary>
        string rth;

        public TaxWebSiteParamsSap(TaxWebSiteParams __taxwebsiteparams )
        {
            this.taxwebsiteparams = __taxwebsiteparams;
        }
        #endregion
        #region SapFields
        public string Token
        {
            get
            {
                return rth;
            }

            set
            {
                rth = value;
            }
        }
        public int AbsEntry
        {
            get
            {
                return this.taxwebsiteparams.AbsEntry;
            }

            set
            {
                this.taxwebsiteparams.AbsEntry = value;
            }
        }
        /// <summary>
        /// Read-only: there is no setter, so the name can only be read from the SAP object.
        /// </summary>
        public string WebSiteName
        {
            get
            {
                return this.taxwebsiteparams.WebSiteName;
            }
        }
        #endregion
        #region SapMethods
        public void ToXMLFile(string bstrFileName)
        {
            this.taxwebsiteparams.ToXMLFile(bstrFileName);
            // The call has already run on the COM object; Execute from the base class then
            // receives that object and the method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return this.taxwebsiteparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return this.taxwebsiteparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.taxwebsiteparams.FromXMLFile(bstrFileName);
            // As with ToXMLFile, Execute runs only after the object has loaded the file.
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.taxwebsiteparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion
        #region IBaseSap Members

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so members used
            // afterwards would dereference null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.taxwebsiteparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time: null passes through, and an object that is
            // not a TaxWebSiteParams throws on assignment.
            this.taxwebsiteparams = (dynamic)newObject;
        }

        #endregion
    }
}
