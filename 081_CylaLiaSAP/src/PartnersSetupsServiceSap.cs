/*
 * Adapts the native SAP partner-setups service to the PartnersSetupsService interface. Each
 * operation takes the native object out of its wrapper argument, calls the same-named method on
 * the held native service, and then calls Execute with that method's name. Add, Get and GetList
 * wrap their native results with this bridge as owner. They also record each result in the
 * inherited disposables list with a delegate that repeats the native call. DisposeImp and
 * SetOriginalSapObject both replace the single native reference that every other member reads.
 */
#pragma warning disable 108,114

namespace CylaLia.SAP
{
    using System;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;

    [Wraps(WrapperType = typeof(SAPbobsCOM.PartnersSetupsService))]
    internal class PartnersSetupsServiceSap : BaseCOMBridge, PartnersSetupsService, IDisposable, IBaseSap
    {
        /// <summary>
        /// The one native reference used by all members below; DisposeImp sets it to null, so no
        /// operation should be called after disposal.
        /// </summary>
        SAPbobsCOM.PartnersSetupsService partnerssetupsservice;

        public SAPbobsCOM.PartnersSetupsService OriginalSapObject
        {
            get { return this.partnerssetupsservice; }
            private set { this.partnerssetupsservice = value; }
        }

        #region Constructor
        public PartnersSetupsServiceSap(SAPbobsCOM.PartnersSetupsService __partnerssetupsservice)
        {
            this.partnerssetupsservice = __partnerssetupsservice;
        }
        #endregion

        #region Interface
        private string token;
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }

        public object GetDataInterface(PartnersSetupsServiceDataInterfaces enumMSDI)
        {
            // The interface-level enum is converted to the native enum before the call, so both
            // enums must keep matching members.
            return Wrapper.Wrapper.GetWrapper(partnerssetupsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PartnersSetupsServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(partnerssetupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(partnerssetupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public PartnersSetupParams Add(PartnersSetup pIPartnersSetup)
        {
            // The argument must be a PartnersSetupSap; any other implementation makes the "as"
            // cast yield null, and reading OriginalSapObject then throws NullReferenceException.
            SAPbobsCOM.PartnersSetup _pipartnerssetup = (pIPartnersSetup as PartnersSetupSap).OriginalSapObject;
            dynamic _sapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PartnersSetupParams>(partnerssetupsservice.Add(_pipartnerssetup), this);
            // The descriptor keeps the wrapper, the method name and a lambda that captures the
            // same native argument, so a later call to it runs Add on that argument again.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = _sapObject,
                GetOriginSAPValueMethod = () => { return partnerssetupsservice.Add(_pipartnerssetup); },
                NameMethod = "Add"
            });
            // Execute runs only after the native call returns, so an exception from the service
            // skips it and the disposables entry above.
            Execute(this.OriginalSapObject, "Add");
            return _sapObject;
        }

        public void Update(PartnersSetup pIPartnersSetup)
        {
            SAPbobsCOM.PartnersSetup _pipartnerssetup = (pIPartnersSetup as PartnersSetupSap).OriginalSapObject;
            // Update returns nothing, so no disposables entry is recorded, unlike Add, Get and
            // GetList.
            partnerssetupsservice.Update(_pipartnerssetup);
            Execute(this.OriginalSapObject, "Update");
        }

        public void Delete(PartnersSetupParams pIPartnersSetupParams)
        {
            SAPbobsCOM.PartnersSetupParams _pipartnerssetupparams = (pIPartnersSetupParams as PartnersSetupParamsSap).OriginalSapObject;
            partnerssetupsservice.Delete(_pipartnerssetupparams);
            Execute(this.OriginalSapObject, "Delete");
        }

        public PartnersSetup Get(PartnersSetupParams pIPartnersSetupParams)
        {
            SAPbobsCOM.PartnersSetupParams _pipartnerssetupparams = (pIPartnersSetupParams as PartnersSetupParamsSap).OriginalSapObject;
            dynamic _sapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PartnersSetup>(partnerssetupsservice.Get(_pipartnerssetupparams), this);
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = _sapObject,
                GetOriginSAPValueMethod = () => { return partnerssetupsservice.Get(_pipartnerssetupparams); },
                NameMethod = "Get"
            });
            Execute(this.OriginalSapObject, "Get");
            return _sapObject;
        }

        public PartnersSetupsParams GetList()
        {
            dynamic _sapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PartnersSetupsParams>(partnerssetupsservice.GetList(), this);
            // GetList has no argument, so the stored delegate only repeats the parameterless
            // native call.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = _sapObject,
                GetOriginSAPValueMethod = () => { return partnerssetupsservice.GetList(); },
                NameMethod = "GetList"
            });
            Execute(this.OriginalSapObject, "GetList");
            return _sapObject;
        }

        #endregion

        #region IDisposable
        public override void DisposeImp()
        {
            // The COM reference is released before the field is nulled, so GetOriginalSapObject
            // returns null afterwards.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        #endregion

        #region IBaseSap
        public override object GetOriginalSapObject()
        {
            return this.partnerssetupsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not the native service
            // type fails here rather than at compile time.
            this.partnerssetupsservice = (dynamic)newObject;
        }
        #endregion
    }
}
#pragma warning restore 108,114
