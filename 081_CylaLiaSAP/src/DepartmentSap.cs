/*
 * Adapts an SAP Business One DI API Department COM object to the CylaLia Department interface,
 * forwarding each property and XML call to the wrapped object held in one field. ToXMLFile,
 * FromXMLFile and FromXMLString are each followed by an Execute call with the method name, while
 * the getters, ToXMLString and GetXMLSchema are not. DisposeImp releases the COM object and clears
 * the field, so any member used afterwards throws NullReferenceException.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using SAPBO = SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Department))]
    internal class DepartmentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Department, IDisposable, IBaseSap
    {
        private SAPBO.Department department;
        private string token;

        public SAPbobsCOM.Department OriginalSapObject
        {
            get => department;
            private set => department = value;
        }

        /// <summary>
        /// Stores the given object without a null check, so a null argument only fails at the first
        /// member access.
        /// </summary>
        public DepartmentSap(SAPBO.Department __department)
        {
            department = __department;
        }

        public string Token { get => token; set => token = value; }

        public int Code
        {
            get
            {
                return department.Code;
            }
        }

        public string Name
        {
            get
            {
                return department.Name;
            }

            set
            {
                department.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return department.Description;
            }

            set
            {
                department.Description = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            department.ToXMLFile(bstrFileName);
            // Runs after the export, passing the wrapped object and the operation name to the base
            // class.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return department.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return department.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            department.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            department.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return department;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not a
            // Department throws RuntimeBinderException on assignment.
            department = (dynamic)newObject;
        }
    }
}
