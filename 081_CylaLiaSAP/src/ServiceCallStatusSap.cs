/*
 * Wraps an SAP Business One DI API service call status COM object behind the CylaLia
 * ServiceCallStatus interface. Property reads and writes go straight to the wrapped object. Each
 * XML import method, and file export, first calls the wrapped object and then passes it to the
 * base bridge's Execute with the method name. The base bridge can read, replace or release the COM
 * object through the overridden accessors.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using System;

using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.BaseLayer;


namespace CylaLia.SAP
{
    [Wraps(WrapperType=typeof(SAPbobsCOM.ServiceCallStatus))]
    class ServiceCallStatusSap:BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallStatus
	{
        private SAPbobsCOM.ServiceCallStatus servicecallstatus;
        public SAPbobsCOM.ServiceCallStatus OriginalSapObject
        {
            get { return servicecallstatus; }
            private set { servicecallstatus = value; }
        }
        public ServiceCallStatusSap(SAPbobsCOM.ServiceCallStatus __servicecallstatus)
        {
			servicecallstatus = __servicecallstatus;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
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
		/// StatusId has no setter, so it is read-only through this interface.
		/// </summary>
		public int StatusId
		{
			get
			{
				return servicecallstatus.StatusId;
			}
		}
		public string Name
		{
			get
			{
				return servicecallstatus.Name;
			}
			set
			{
				servicecallstatus.Name = value;
			}
		}
		public string Description
		{
			get
			{
				return servicecallstatus.Description;
			}
			set
			{
				servicecallstatus.Description = value;
			}
		}
        public void ToXMLFile(string bstrFileName)
        {
			servicecallstatus.ToXMLFile(bstrFileName);
			// ToXMLString and GetXMLSchema do not call Execute; only the two imports and the file
			// export do.
			Execute(OriginalSapObject, "ToXMLFile");
        }
		public string ToXMLString()
		{
			return servicecallstatus.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return servicecallstatus.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			servicecallstatus.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			servicecallstatus.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
        public override void DisposeImp()
        {
            // The field is null after release, so any later member call on this wrapper reaches a
            // null reference.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return (object)servicecallstatus;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that is not a
            // ServiceCallStatus throws a RuntimeBinderException here.
            servicecallstatus = (dynamic)newObject;
        }
    }
}
