/*
 * Exposes the SAP Business One BOE document types service through the library's own interface.
 * Wrapper arguments are unpacked to their underlying COM objects before each service call, and COM
 * results go to Wrapper.GetWrapper with this instance as the parent. Methods that return an object
 * first record a DisposeDecriptor, which holds the result, the method name and a lambda that
 * repeats the same COM call; then they call Execute with the method name. Void methods call only
 * Execute. Every method uses the single stored COM reference, which DisposeImp releases and sets
 * to null.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEDocumentTypesService))]
    class BOEDocumentTypesServiceSap :BaseCOMBridge, BOEDocumentTypesService
    {
        private SAPbobsCOM.BOEDocumentTypesService boedocumenttypesservice;

        public SAPbobsCOM.BOEDocumentTypesService OriginalSapObject
        {
            get { return boedocumenttypesservice; }
            private set { boedocumenttypesservice = value; }
        }

        /// <summary>
        /// Stores the given COM service as is, with no null check, so a null here surfaces only
        /// when a method is first called.
        /// </summary>
        public BOEDocumentTypesServiceSap(SAPbobsCOM.BOEDocumentTypesService __boedocumenttypesservice)
        {
            boedocumenttypesservice = __boedocumenttypesservice;
        }

        private string _token;
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        public object GetDataInterface(BOEDocumentTypesServiceDataInterfaces enumMSDI)
        {
                // ConvertEnum maps the library enum to the matching SAPbobsCOM enum. The dynamic
                // cast lets the GetWrapper overload be chosen at run time from the real type of
                // the returned data interface.
                SAPbobsCOM.BOEDocumentTypesServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BOEDocumentTypesServiceDataInterfaces>(enumMSDI);
                return Wrapper.Wrapper.GetWrapper((dynamic)boedocumenttypesservice.GetDataInterface(_enummsdi), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            

                return Wrapper.Wrapper.GetWrapper((dynamic)boedocumenttypesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            

                return Wrapper.Wrapper.GetWrapper((dynamic)boedocumenttypesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            
        }


        public BOEDocumentTypeParams AddBOEDocumentType(BOEDocumentType pIBOEDocumentType)
        {
            

                // The argument must be a BOEDocumentTypeSap. Any other implementation, or null,
                // makes the as-cast yield null, and reading OriginalSapObject then throws
                // NullReferenceException.
                SAPbobsCOM.BOEDocumentType _piboedocumenttype =
                    ((pIBOEDocumentType as BOEDocumentTypeSap).OriginalSapObject);

                var returnedobject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEDocumentTypeParams>((boedocumenttypesservice.AddBOEDocumentType(_piboedocumenttype)), this);

                // The lambda captures the same unpacked argument, so invoking it runs
                // AddBOEDocumentType again on the service rather than returning the stored result.
                disposables.Add(new DisposeDecriptor {BaseObject = returnedobject, GetOriginSAPValueMethod = () => boedocumenttypesservice.AddBOEDocumentType(_piboedocumenttype), NameMethod = "AddBOEDocumentType" });
                // Runs only after the COM call returns, and receives the raw COM service and the
                // method name rather than the wrapper.
                Execute(OriginalSapObject, "AddBOEDocumentType");

                return returnedobject;
            
        }

        public void UpdateBOEDocumentType(BOEDocumentType pIBOEDocumentType)
        {
            

                SAPbobsCOM.BOEDocumentType _piboedocumenttype = ((pIBOEDocumentType as BOEDocumentTypeSap).OriginalSapObject);
                boedocumenttypesservice.UpdateBOEDocumentType(_piboedocumenttype);
                Execute(OriginalSapObject, "UpdateBOEDocumentType");
            
        }

        public void DeleteBOEDocumentType(BOEDocumentTypeParams pIBOEDocumentTypeParams)
        {
            

                // As with the document type argument, a params object that is not a
                // BOEDocumentTypeParamsSap throws NullReferenceException here.
                SAPbobsCOM.BOEDocumentTypeParams _piboedocumenttypeparams = ((pIBOEDocumentTypeParams as BOEDocumentTypeParamsSap).OriginalSapObject);
                boedocumenttypesservice.DeleteBOEDocumentType(_piboedocumenttypeparams);
                Execute(OriginalSapObject, "DeleteBOEDocumentType");
            
        }

        public BOEDocumentType GetBOEDocumentType(BOEDocumentTypeParams pIBOEDocumentTypeParams)
        {
            

                SAPbobsCOM.BOEDocumentTypeParams _piboedocumenttypeparams = ((pIBOEDocumentTypeParams as BOEDocumentTypeParamsSap).OriginalSapObject);
                var returnedobject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEDocumentType>((boedocumenttypesservice.GetBOEDocumentType(_piboedocumenttypeparams)), this);

                disposables.Add(new DisposeDecriptor { BaseObject = returnedobject, GetOriginSAPValueMethod = () => boedocumenttypesservice.GetBOEDocumentType(_piboedocumenttypeparams), NameMethod = "GetBOEDocumentType" });
                Execute(OriginalSapObject, "GetBOEDocumentType");

                return returnedobject;

        }

        public BOEDocumentTypesParams GetBOEDocumentTypeList()
        {
            

            // The list call takes no argument, so the recorded lambda has no captured input.
            var returnedobject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEDocumentTypesParams>((boedocumenttypesservice.GetBOEDocumentTypeList()), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnedobject, GetOriginSAPValueMethod = () => boedocumenttypesservice.GetBOEDocumentTypeList(), NameMethod = "GetBOEDocumentTypeList"});
            Execute(OriginalSapObject, "GetBOEDocumentTypeList");
            return returnedobject;
            
        }

        public override void DisposeImp()
        {
            
                // The reference is set to null after release so that GetOriginalSapObject
                // afterwards returns null instead of a released COM object.
                Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            
        }

        public override object GetOriginalSapObject()
        {
            
                return this.boedocumenttypesservice;
            
        }

        public override void SetOriginalSapObject(object newObject)
        {
            
                // The dynamic cast moves the type check to run time, so an object that cannot
                // convert to the service interface fails here with a binder exception.
                this.boedocumenttypesservice = (dynamic)newObject;
            
        }
    }
}
