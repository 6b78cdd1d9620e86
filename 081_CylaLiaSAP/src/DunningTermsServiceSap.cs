/*
 * Adapts an SAP Business One COM dunning terms service to the DunningTermsService interface. Each
 * call first unwraps its wrapper arguments to their COM objects through OriginalSapObject. It then
 * invokes the COM service, and any COM object it gets back is wrapped with Wrapper.GetWrapper,
 * with this instance as the parent. Object-returning calls also record a DisposeDecriptor in the
 * inherited disposables list. Execute is called with the method name only after the COM call
 * returns, and DisposeImp releases the held COM object.
 */
using System;

using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	/// <summary>
	/// Wraps ties this class to the COM type it stands in for, and Log applies detailed PostSharp
	/// logging to its members.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.DunningTermsService))]
    [Log("detailed")]
    internal class DunningTermsServiceSap : BaseCOMBridge, DunningTermsService
    {

        /// <summary>
        /// Every method forwards to this COM service. After DisposeImp it is null, so any later
        /// call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.DunningTermsService dunningtermsservice;

        public SAPbobsCOM.DunningTermsService OriginalSapObject
        {
            get { return dunningtermsservice; }
            // The private setter lets DisposeImp clear the reference while callers can only read
            // it.
            private set
            {
                dunningtermsservice = value;
            }
        }

        public DunningTermsServiceSap(global::SAPbobsCOM.DunningTermsService __dunningtermsservice)
        {

            dunningtermsservice = __dunningtermsservice;

        }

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

        public object GetDataInterface(DunningTermsServiceDataInterfaces enumMSDI)
        {
            // The interface enum value is converted to its SAPbobsCOM counterpart before it
            // reaches the COM call.
            SAPbobsCOM.DunningTermsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DunningTermsServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(dunningtermsservice.GetDataInterface(_enummsdi), this);

        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(dunningtermsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(dunningtermsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

        }

        public DunningTermParams AddDunningTerm(DunningTerm pIDunningTerm)
        {

            // The as cast yields null when the argument is not a DunningTermSap or is null.
            // Reading OriginalSapObject then throws NullReferenceException before the COM service
            // is touched.
            SAPbobsCOM.DunningTerm _pidunningterm = ((pIDunningTerm as DunningTermSap).OriginalSapObject);

            dynamic retValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DunningTermParams>(dunningtermsservice.AddDunningTerm(_pidunningterm), this);


            // The descriptor pairs the returned wrapper with a lambda that repeats the same COM
            // call with the same captured argument. Running that lambda would issue another
            // AddDunningTerm.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retValue,
                GetOriginSAPValueMethod = () => { return dunningtermsservice.AddDunningTerm(_pidunningterm); },
                NameMethod = "AddDunningTerm"
            });

            // Execute is reached only if the COM call did not throw. It receives the service and
            // the method name.
            Execute(OriginalSapObject, "AddDunningTerm");
            return retValue;

        }


        public void UpdateDunningTerm(DunningTerm pIDunningTerm)
        {

            SAPbobsCOM.DunningTerm _pidunningterm = ((pIDunningTerm as DunningTermSap).OriginalSapObject);

            // Nothing is returned, so no descriptor is recorded here, unlike in the
            // object-returning methods.
            dunningtermsservice.UpdateDunningTerm(_pidunningterm);
            Execute(OriginalSapObject, "UpdateDunningTerm");

        }


        public void DeleteDunningTerm(DunningTermParams pIDunningTermParams)
        {

            SAPbobsCOM.DunningTermParams _pidunningtermparams = ((pIDunningTermParams as DunningTermParamsSap).OriginalSapObject);

            dunningtermsservice.DeleteDunningTerm(_pidunningtermparams);
            Execute(OriginalSapObject, "DeleteDunningTerm");
        }


        public DunningTerm GetDunningTerm(DunningTermParams pIDunningTermParams)
        {

            // As in AddDunningTerm, an argument that is not a DunningTermParamsSap ends in
            // NullReferenceException at this line.
            SAPbobsCOM.DunningTermParams _pidunningtermparams = ((pIDunningTermParams as DunningTermParamsSap).OriginalSapObject);

            dynamic retValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DunningTerm>(dunningtermsservice.GetDunningTerm(_pidunningtermparams), this);


            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retValue,
                GetOriginSAPValueMethod = () => { return dunningtermsservice.GetDunningTerm(_pidunningtermparams); },
                NameMethod = "GetDunningTerm"
            });

            Execute(OriginalSapObject, "GetDunningTerm");
            return retValue;

        }


        public DunningTermsParams GetDunningTermList()
        {

            // The stored lambda reads the service field when it runs. If SetOriginalSapObject has
            // replaced that field by then, the lambda calls the new object.
            dynamic retValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DunningTermsParams>(dunningtermsservice.GetDunningTermList(), this);


            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retValue,
                GetOriginSAPValueMethod = () => { return dunningtermsservice.GetDunningTermList(); },
                NameMethod = "GetDunningTermList"
            });

            Execute(OriginalSapObject, "GetDunningTermList");
            return retValue;

        }

        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, because afterwards no
            // reference to it remains here.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {

            return dunningtermsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes and
            // clears the field.
            this.dunningtermsservice = (SAPbobsCOM.DunningTermsService)newObject;
        }
    }
}
