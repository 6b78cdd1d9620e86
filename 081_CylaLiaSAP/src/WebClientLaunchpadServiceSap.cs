/*
 * Adapts the SAP DI API WebClientLaunchpadService COM object to the library's own
 * WebClientLaunchpadService interface. Each operation unwraps wrapper arguments to their
 * SAPbobsCOM objects, calls the COM service, and wraps any returned COM object with this instance
 * passed along. It then calls Execute with the operation's name. Get, Add and GetList also record
 * their results in the inherited disposables list. All members share one COM reference, which
 * DisposeImp releases and clears, so disposal must come after every other call.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientLaunchpadService))]
    class WebClientLaunchpadServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientLaunchpadService, IDisposable, IBaseSap
    {
        /// <summary>
        /// The single COM reference used by every operation; SetOriginalSapObject replaces it and
        /// DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.WebClientLaunchpadService webclientlaunchpadservice;

        public SAPbobsCOM.WebClientLaunchpadService OriginalSapObject
        {
            get { return webclientlaunchpadservice; }
            private set { webclientlaunchpadservice = value; }
        }

        public WebClientLaunchpadServiceSap(SAPbobsCOM.WebClientLaunchpadService __webclientlaunchpadservice)
        {
            webclientlaunchpadservice = __webclientlaunchpadservice;
        }

        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.WebClientLaunchpadServiceDataInterfaces enumMSDI)
        {
            // The wrapper enum is boxed and converted by Wrapper.ConvertEnum into the SAPbobsCOM
            // enum before the COM call; the result is wrapped with this instance passed as the
            // second argument.
            return Wrapper.Wrapper.GetWrapper(webclientlaunchpadservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientLaunchpadServiceDataInterfaces>((object)enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(webclientlaunchpadservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(webclientlaunchpadservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }


        public CylaLia.BaseLayer.DI.WebClientLaunchpad Get(CylaLia.BaseLayer.DI.WebClientLaunchpadParams pIWebClientLaunchpadParams)
        {


            // The argument must be a WebClientLaunchpadParamsSap; any other implementation makes
            // the `as` cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.WebClientLaunchpadParams _piwebclientlaunchpadparams = ((pIWebClientLaunchpadParams as CylaLia.SAP.WebClientLaunchpadParamsSap)).OriginalSapObject;
            var _ret = (Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientLaunchpad>(webclientlaunchpadservice.Get(_piwebclientlaunchpadparams), this));
            // Records the wrapped result with a delegate that repeats the same COM Get call on the
            // captured unwrapped parameters, labelled with the method name.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _ret,
                GetOriginSAPValueMethod = () => webclientlaunchpadservice.Get(_piwebclientlaunchpadparams),
                NameMethod = "Get"
            });
            Execute(OriginalSapObject, "Get");
            return _ret;
        }

        public CylaLia.BaseLayer.DI.WebClientLaunchpadParams Add(CylaLia.BaseLayer.DI.WebClientLaunchpad pIWebClientLaunchpad)
        {


            // Same unwrapping rule as in Get: only a WebClientLaunchpadSap works here, since a
            // null cast result throws when it is dereferenced.
            SAPbobsCOM.WebClientLaunchpad _piwebclientlaunchpad = ((pIWebClientLaunchpad as CylaLia.SAP.WebClientLaunchpadSap)).OriginalSapObject;
            var _ret = (Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientLaunchpadParams>(webclientlaunchpadservice.Add(_piwebclientlaunchpad), this));
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _ret,
                GetOriginSAPValueMethod = () => webclientlaunchpadservice.Add(_piwebclientlaunchpad),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return _ret;
        }


        public void Update(CylaLia.BaseLayer.DI.WebClientLaunchpad pIWebClientLaunchpad)
        {


            SAPbobsCOM.WebClientLaunchpad _piwebclientlaunchpad = ((pIWebClientLaunchpad as CylaLia.SAP.WebClientLaunchpadSap)).OriginalSapObject;
            webclientlaunchpadservice.Update(_piwebclientlaunchpad);
            // Update and Delete return nothing, so unlike Get, Add and GetList they add no entry
            // to disposables.
            Execute(OriginalSapObject, "Update");
        }


        public void Delete(CylaLia.BaseLayer.DI.WebClientLaunchpadParams pIWebClientLaunchpadParams)
        {


            SAPbobsCOM.WebClientLaunchpadParams _piwebclientlaunchpadparams = ((pIWebClientLaunchpadParams as CylaLia.SAP.WebClientLaunchpadParamsSap)).OriginalSapObject;
            webclientlaunchpadservice.Delete(_piwebclientlaunchpadparams);
            Execute(OriginalSapObject, "Delete");
        }

        public CylaLia.BaseLayer.DI.WebClientLaunchpadParamsCollection GetList()
        {
            // Takes no arguments, so the recorded delegate simply calls GetList again on the
            // current service reference.
            var _ret = (Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientLaunchpadParamsCollection>(webclientlaunchpadservice.GetList(), this));
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _ret,
                GetOriginSAPValueMethod = () => webclientlaunchpadservice.GetList(),
                NameMethod = "GetList"
            });
            Execute(OriginalSapObject, "GetList");
            return _ret;
        }


        public override void DisposeImp()
        {
            // After the COM object is released and the field set to null, any further call on this
            // instance throws NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return webclientlaunchpadservice;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // Assigning from dynamic converts at run time, so an object that is not a
            // SAPbobsCOM.WebClientLaunchpadService fails here rather than at compile time.
            webclientlaunchpadservice = newObject;
        }

    }
}
