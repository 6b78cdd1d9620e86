/*
 * Wraps an SAPbobsCOM ServiceCallTypeParams COM object behind the CylaLia.BaseLayer.DI interface
 * of the same name, forwarding property access and XML conversions directly to it. The constructor
 * sets the wrapped object, and SetOriginalSapObject can replace it; every member works on
 * whichever object is currently held. ToXMLFile, FromXMLFile and FromXMLString also pass that
 * object and their own name to the base class's Execute, while ToXMLString and GetXMLSchema do
 * not. After DisposeImp clears the field, member calls fail with a null reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallTypeParams))]
    class ServiceCallTypeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallTypeParams
    {
        SAPbobsCOM.ServiceCallTypeParams servicecalltypeparams;
        /// <summary>
        /// Only stored and returned by Token; no other member reads it.
        /// </summary>
        string token;
        public SAPbobsCOM.ServiceCallTypeParams OriginalSapObject
        {
            get { return servicecalltypeparams; }
            private set { servicecalltypeparams = value; }
        }
        public ServiceCallTypeParamsSap(SAPbobsCOM.ServiceCallTypeParams __servicecalltypeparams)
        {
            servicecalltypeparams = __servicecalltypeparams;
        }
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
        public int CallTypeID
        {
            get { return servicecalltypeparams.CallTypeID; }
            set { servicecalltypeparams.CallTypeID = value; }
        }
        public string Name
        {
            get { return servicecalltypeparams.Name; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            servicecalltypeparams.ToXMLFile(bstrFileName);
            // Runs only after the SAP call returns, so an exception from ToXMLFile skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return servicecalltypeparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return servicecalltypeparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            servicecalltypeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            servicecalltypeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return servicecalltypeparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws
            // here instead of failing to compile.
            servicecalltypeparams = (dynamic)newObject;
        }
    }
}
