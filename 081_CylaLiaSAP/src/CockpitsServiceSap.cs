/*
 * Adapts an SAPbobsCOM CockpitsService COM object to the CockpitsService interface. Each call is
 * forwarded to the held COM object, and any COM result goes through Wrapper.GetWrapper with this
 * bridge as owner. Interface arguments are unwrapped to their COM objects first. Methods that
 * return an object also add a DisposeDecriptor to the inherited disposables list, holding the
 * wrapper, a delegate that repeats the same COM call, and the method name. Every method then calls
 * Execute with the COM object and its own name, after the COM call has run.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CockpitsService))]
    class CockpitsServiceSap : BaseCOMBridge, CockpitsService
    {
        /// <summary>
        /// The wrapped COM object: forwarding methods read it, DisposeImp releases and clears it,
        /// and SetOriginalSapObject replaces it.
        /// </summary>
        private SAPbobsCOM.CockpitsService cockpitsservice;

        public SAPbobsCOM.CockpitsService OriginalSapObject { get => cockpitsservice; private set => cockpitsservice = value; }
        public CockpitsServiceSap(SAPbobsCOM.CockpitsService __cockpitsservice) => cockpitsservice = __cockpitsservice;
        private string token;
        public string Token { get => token; set => token = value; }

        /// <summary>
        /// The enum is converted to the SAPbobsCOM enum of the same name before the call, and the
        /// untyped result is wrapped with this bridge as parent.
        /// </summary>
        public object GetDataInterface(CockpitsServiceDataInterfaces enumMSDI) => Wrapper.Wrapper.GetWrapper(cockpitsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CockpitsServiceDataInterfaces>(enumMSDI)), this);
        public object GetDataInterfaceFromXMLFile(string bstrFileName) => Wrapper.Wrapper.GetWrapper(cockpitsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        public object GetDataInterfaceFromXMLString(string bstrXMLString) => Wrapper.Wrapper.GetWrapper(cockpitsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        public Cockpit GetCockpit(CockpitParams pICockpitParams)
        {
            // The argument must be a CockpitParamsSap; any other CockpitParams implementation
            // makes the as-cast yield null, so the member access throws NullReferenceException
            // before the service is called.
            SAPbobsCOM.CockpitParams _picockpitparams = ((pICockpitParams as CockpitParamsSap).OriginalSapObject as SAPbobsCOM.CockpitParams);
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Cockpit>(cockpitsservice.GetCockpit(_picockpitparams), this);
            // The stored delegate repeats GetCockpit with the same unwrapped parameters, so
            // running it yields a fresh COM value for the same request rather than the one inside
            // result.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new System.Func<object>(() => { return cockpitsservice.GetCockpit(_picockpitparams); }),
                NameMethod = "GetCockpit"
            });

            // Execute runs only once the COM call has returned; if GetCockpit throws, nothing is
            // registered and Execute is skipped.
            Execute(OriginalSapObject, "GetCockpit");
            return result;
        }
        public CockpitParams AddCockpit(Cockpit pICockpit)
        {
            SAPbobsCOM.Cockpit _picockpit = ((pICockpit as CockpitSap).OriginalSapObject as SAPbobsCOM.Cockpit);
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CockpitParams>(cockpitsservice.AddCockpit(_picockpit), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new System.Func<object>(() => { return cockpitsservice.AddCockpit(_picockpit); }),
                NameMethod = "AddCockpit"
            });

            Execute(OriginalSapObject, "AddCockpit");
            return result;
        }
        public void UpdateCockpit(Cockpit pICockpit)
        {
            // No result comes back, so unlike the getters nothing is added to disposables.
            SAPbobsCOM.Cockpit _picockpit = (pICockpit as CockpitSap).OriginalSapObject;
            cockpitsservice.UpdateCockpit(_picockpit);
            Execute(OriginalSapObject, "UpdateCockpit");
        }
        public void DeleteCockpit(CockpitParams pICockpitParams)
        {
            SAPbobsCOM.CockpitParams _picockpitparams = (pICockpitParams as CockpitParamsSap).OriginalSapObject;
            cockpitsservice.DeleteCockpit(_picockpitparams);
            Execute(OriginalSapObject, "DeleteCockpit");
        }
        public CockpitsParams GetCockpitList()
        {
            // The delegate reads the cockpitsservice field when it runs, not when it is created,
            // so a later SetOriginalSapObject changes which COM object it calls.
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CockpitsParams>(cockpitsservice.GetCockpitList(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new System.Func<object>(() => { return cockpitsservice.GetCockpitList(); }),
                NameMethod = "GetCockpitList"
            });

            Execute(OriginalSapObject, "GetCockpitList");
            return result;
        }
        public void PublishCockpit(Cockpit pICockpit)
        {
            SAPbobsCOM.Cockpit _picockpit = (pICockpit as CockpitSap).OriginalSapObject;
            cockpitsservice.PublishCockpit(_picockpit);
            Execute(OriginalSapObject, "PublishCockpit");
        }

        public CockpitsParams GetUserCockpitList()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CockpitsParams>(cockpitsservice.GetUserCockpitList(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new System.Func<object>(() => { return cockpitsservice.GetUserCockpitList(); }),
                NameMethod = "GetUserCockpitList"
            });

            Execute(OriginalSapObject, "GetUserCockpitList");
            return result;
        }

        public CockpitsParams GetTemplateCockpitList()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CockpitsParams>(cockpitsservice.GetTemplateCockpitList(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new System.Func<object>(() => { return cockpitsservice.GetTemplateCockpitList(); }),
                NameMethod = "GetTemplateCockpitList"
            });

            Execute(OriginalSapObject, "GetTemplateCockpitList");
            return result;
        }
        public override void DisposeImp()
        {
            // The COM reference is released before the property is nulled; any forwarding method
            // called afterwards throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => cockpitsservice as object;

        /// <summary>
        /// The dynamic cast defers the conversion to run time, so an object that is not an
        /// SAPbobsCOM.CockpitsService fails here rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => cockpitsservice = (dynamic)newObject;
    }
}
