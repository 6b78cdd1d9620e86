using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeStatus))]
    class EmployeeStatusSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeStatus
    {
        private SAPbobsCOM.EmployeeStatus employeestatus;
        private string mdm;

        /// <summary>
        /// Exposes the same field that GetOriginalSapObject returns; the private setter is used
        /// only on dispose.
        /// </summary>
        public SAPbobsCOM.EmployeeStatus OriginalSapObject { get => employeestatus; private set => employeestatus = value; }

        public EmployeeStatusSap(SAPbobsCOM.EmployeeStatus __employeestatus)
        {
            employeestatus = __employeestatus;
        }

        /// <summary>
        /// Token is held only in this wrapper and is never passed to the ERP object.
        /// </summary>
        public string Token
        {
            get => mdm;
            set => mdm = value;
        }

        public int StatusId
        {
            get
            {
                return employeestatus.StatusId;
            }
        }

        public string Name
        {
            get
            {
                return employeestatus.Name;
            }

            set
            {
                employeestatus.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return employeestatus.Description;
            }

            set
            {
                employeestatus.Description = value;
            }
        }

        /// <summary>
        /// This method generates an XML file according to the specified schema (EmployeeStatus.xsd).<br />The file name might include the full path and must have the suffix '.xml' (other files will be rejected).
        /// </summary>
        /// <param name="bstrFileName">The name of the XML file.</param>
        public void ToXMLFile(string bstrFileName)
        {
            employeestatus.ToXMLFile(bstrFileName);
            // The ERP call is made first and Execute runs after it with the operation name, so a
            // failed export is checked and reported under "ToXMLFile".
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// This method converts the content of the object to an XML string. The returned string is not terminated with null.
        /// </summary>
        /// <returns>The content of the EmployeeStatus object in an XML string.</returns>
        public string ToXMLString()
        {
            // Unlike the file and string imports, this result is returned without an Execute
            // check.
            return employeestatus.ToXMLString();
        }

        /// <summary>
        /// This method retrieves the XML schema for the object.
        /// </summary>
        /// <returns>The XML schema for the object.</returns>
        public string GetXMLSchema()
        {
            return employeestatus.GetXMLSchema();
        }

        /// <summary>
        /// This method reads an XML file according to the specified schema (EmployeeStatus.xsd).The file name might contain the full path and must have the suffix '.xml' (other files will be rejected).
        /// </summary>
        /// <param name="bstrFileName">The name of the XML file.</param>
        public void FromXMLFile(string bstrFileName)
        {
            employeestatus.FromXMLFile(bstrFileName);
            // Import is checked the same way; after a failed import the wrapped object may hold
            // partly loaded values.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// This method converts an XML string into an EmployeeStatus object.
        /// </summary>
        /// <param name="bstrXML">The XML string to be converted..</param>
        public void FromXMLString(string bstrXML)
        {
            employeestatus.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference and then nulls the field, so any later member access
            // throws NullReferenceException rather than reaching a released runtime callable
            // wrapper.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return employeestatus;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast lets the runtime resolve the COM interface on the incoming object;
            // an object that does not implement EmployeeStatus fails here at run time, not at
            // compile time.
            employeestatus = (SAPbobsCOM.EmployeeStatus)(dynamic)newObject;
        }
    }
}
