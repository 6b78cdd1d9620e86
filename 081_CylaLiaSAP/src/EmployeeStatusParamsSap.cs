/*
 * Wraps a SAPbobsCOM EmployeeStatusParams COM object behind the CylaLia DI interface, forwarding
 * each property and XML method to the held instance. After the COM call returns, the file-based
 * and string-loading XML methods pass the wrapped object and the method name to the base class
 * Execute, but the two string-returning XML methods do not. Disposal releases the COM object and
 * clears the reference, so later member calls have no instance to reach.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using Dk = CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeStatusParams))]
    internal class EmployeeStatusParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeStatusParams
    {
        private SAPbobsCOM.EmployeeStatusParams _instance;
        public SAPbobsCOM.EmployeeStatusParams OriginalSapObject { get { return _instance; } private set { _instance = value; } }
        public EmployeeStatusParamsSap(SAPbobsCOM.EmployeeStatusParams __employeestatusparams) : base() { _instance = __employeestatusparams; }
        /// <summary>
        /// Held only on the wrapper and never passed to the COM object.
        /// </summary>
        private string _token;
        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }

        public int StatusId
        {
            get
            {
                return _instance.StatusId;
            }
            set
            {
                _instance.StatusId = value;
            }
        }

        /// <summary>
        /// Read-only here because no setter passes a name to the COM object.
        /// </summary>
        public string Name
        {
            get
            {
                return _instance.Name;
            }

        }

        public string Description
        {
            get
            {
                return _instance.Description;
            }

        }

        public void ToXMLFile(string bstrFileName)
        {
            _instance.ToXMLFile(bstrFileName);
            // Runs only if the COM call above returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string ret;
            ret = _instance.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            string ret;
            ret = _instance.GetXMLSchema();
            return ret;
        }

        public void FromXMLFile(string bstrFileName)
        {
            _instance.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            _instance.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }


        public override void DisposeImp()
        {
            // The release has to use the reference before the next line clears it.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object ret;
            ret = _instance;
            return ret;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion to the COM type is checked at run time, so a mismatched
            // object makes this assignment throw instead of failing at compile time.
            _instance = (dynamic)newObject;
        }
    }
}
