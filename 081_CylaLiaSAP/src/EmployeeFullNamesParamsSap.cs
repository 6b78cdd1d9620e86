/*
 * Adapts a SAPbobsCOM EmployeeFullNamesParams COM object to the CylaLia.BaseLayer.DI interface,
 * passing EmployeeID and EmployeeFullName reads and writes straight to the wrapped object.
 * GetOriginalSapObject and SetOriginalSapObject expose and replace that object, and DisposeImp
 * releases it.
 */
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeFullNamesParams))]
    internal class EmployeeFullNamesParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeFullNamesParams
    {
        public SAPbobsCOM.EmployeeFullNamesParams OriginalSapObject { get { return employeefullnamesparams; } private set { employeefullnamesparams = value; } }
        public EmployeeFullNamesParamsSap(SAPbobsCOM.EmployeeFullNamesParams __employeefullnamesparams)
        {
            employeefullnamesparams = __employeefullnamesparams;
        }



        private SAPbobsCOM.EmployeeFullNamesParams employeefullnamesparams;






        /// <summary>
        /// Token is held only by this wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }


        public int EmployeeID
        {
            get
            {
                return employeefullnamesparams.EmployeeID;
            }

            set
            {
                employeefullnamesparams.EmployeeID = value;
            }
        }


        public string EmployeeFullName
        {
            get
            {
                return employeefullnamesparams.EmployeeFullName;
            }

            set
            {
                employeefullnamesparams.EmployeeFullName = value;
            }
        }



        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is null, any later EmployeeID or EmployeeFullName access on this
            // wrapper throws NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return employeefullnamesparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of another type
            // throws RuntimeBinderException here.
            employeefullnamesparams = (dynamic)newObject;
        }
    }
}
