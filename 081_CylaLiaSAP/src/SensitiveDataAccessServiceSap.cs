/*
 * Wraps a SAPbobsCOM sensitive-data-access service COM object behind the library's
 * SensitiveDataAccessService interface. Each call unwraps wrapper arguments to their underlying
 * COM objects and forwards the call to the service. The COM result then goes through
 * Wrapper.GetWrapper with this object as its parent. Access and IsDataSensitive also record their
 * results in the inherited disposables list and then call the inherited Execute with the method
 * name. DisposeImp releases the COM object and leaves the field null.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SensitiveDataAccessService))]
    internal class SensitiveDataAccessServiceSap : BaseCOMBridge, SensitiveDataAccessService
    {
        private SAPbobsCOM.SensitiveDataAccessService sensitivedataaccessservice;

        /// <summary>
        /// Hides the base member with the typed COM object; the private setter is what lets
        /// DisposeImp clear the field.
        /// </summary>
        public new SAPbobsCOM.SensitiveDataAccessService OriginalSapObject
        {
            get { return sensitivedataaccessservice; }
            private set { sensitivedataaccessservice = value; }
        }

        public SensitiveDataAccessServiceSap(SAPbobsCOM.SensitiveDataAccessService __sensitivedataaccessservice)
        {
            sensitivedataaccessservice = __sensitivedataaccessservice;
        }

        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public object GetDataInterface(SensitiveDataAccessServiceDataInterfaces enumMSDI)
        {
            // Maps the library enum onto the matching SAP enum before the call goes into COM.
            var sapInterfaceType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SensitiveDataAccessServiceDataInterfaces>(enumMSDI);

            var dataInterface = sensitivedataaccessservice.GetDataInterface(sapInterfaceType);

            return Wrapper.Wrapper.GetWrapper(dataInterface, this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(sensitivedataaccessservice.
                GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(sensitivedataaccessservice.
                GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public SensitiveDataAccess Access(SensitiveDataAccess pISensitiveDataAccess)
        {
            // The argument must be a SensitiveDataAccessSap. Any other type makes the as-cast
            // null, and reading OriginalSapObject then throws a NullReferenceException.
            var _pisensitivedataaccess = ((pISensitiveDataAccess as SensitiveDataAccessSap).OriginalSapObject);

            dynamic _wrapped = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SensitiveDataAccess>(sensitivedataaccessservice.Access(_pisensitivedataaccess), this);

            // The descriptor keeps the wrapper plus a lambda that calls Access again with the same
            // COM argument, so the service's value can be fetched anew later.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _wrapped,
                GetOriginSAPValueMethod = () => sensitivedataaccessservice.Access(_pisensitivedataaccess),
                NameMethod = "Access"
            });

            this.Execute(OriginalSapObject, "Access");

            return _wrapped;
        }

        public DataSensitiveStatus IsDataSensitive(SensitiveDataAccess pISensitiveDataAccess)
        {
            // Has the same precondition as Access: only a SensitiveDataAccessSap argument can be
            // unwrapped here.
            var _pisensitivedataaccess = ((pISensitiveDataAccess as SensitiveDataAccessSap).OriginalSapObject);

            dynamic _wrapped = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataSensitiveStatus>(sensitivedataaccessservice.IsDataSensitive(_pisensitivedataaccess), this);

            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _wrapped,
                GetOriginSAPValueMethod = () => sensitivedataaccessservice.IsDataSensitive(_pisensitivedataaccess),
                NameMethod = "IsDataSensitive"
            });

            this.Execute(OriginalSapObject, "IsDataSensitive");

            return _wrapped;
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is nulled, so after this the
            // forwarding methods have no service to call.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return sensitivedataaccessservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not the SAP service type
            // throws here.
            sensitivedataaccessservice = (dynamic)newObject;
        }
    }
}
