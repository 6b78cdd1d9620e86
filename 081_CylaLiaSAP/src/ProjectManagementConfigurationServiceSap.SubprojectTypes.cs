/*
 * Forwards subproject-type configuration calls to a native service object held in
 * projectmanagementconfigurationservice. Results coming back pass through
 * Wrapper.Wrapper.GetWrapper with this service as the second argument. Collections passed in are
 * unwrapped to their OriginalSapObject before the native call. Each subproject-type method calls
 * Execute with OriginalSapObject and its own name after the native call returns, and the getter
 * also records its result in the shared disposables list.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
      
    partial class ProjectManagementConfigurationServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ProjectManagementConfigurationService, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            object ret;
            try
            {

                // The native result is wrapped before it is returned, but the declared type is
                // object, so callers must cast it themselves.
                ret = Wrapper.Wrapper.GetWrapper(projectmanagementconfigurationservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
                
            }
            catch (System.Exception ex)
            {
                // A bare throw rethrows the exception with its original stack trace, so callers
                // see the same exception as without the try block.
                throw;
            }
            
            return ret;
        }
        public CylaLia.BaseLayer.DI.PMC_SubprojectTypesCollection GetSubprojectTypes()
        {
            CylaLia.BaseLayer.DI.PMC_SubprojectTypesCollection retVal;
            try
            {
                
                retVal = Wrapper.Wrapper.GetWrapper(projectmanagementconfigurationservice.GetSubprojectTypes(), this);
                // The descriptor keeps the wrapper, a delegate that calls the native
                // GetSubprojectTypes again, and the method name. Each call adds one more entry.
                disposables.Add(new DisposeDecriptor() { BaseObject = (object)retVal, GetOriginSAPValueMethod = () => projectmanagementconfigurationservice.GetSubprojectTypes(), NameMethod = "GetSubprojectTypes" });
                // Execute runs only after wrapping and registration succeed. If the native call
                // throws, neither happens.
                Execute(OriginalSapObject, "GetSubprojectTypes");
                                          
                
            }
            catch (System.Exception ex)
            {
                throw;
            }
            
            return retVal;
        }
        public void AddSubprojectTypes(CylaLia.BaseLayer.DI.PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection)
        {
            try
            {
        
                // The argument must be a PMC_SubprojectTypesCollectionSap. For null or any other
                // implementation the as-cast yields null and reading OriginalSapObject throws
                // NullReferenceException.
                var nativeP = (pIPMC_SubprojectTypesCollection as CylaLia.SAP.PMC_SubprojectTypesCollectionSap).OriginalSapObject;
                projectmanagementconfigurationservice.AddSubprojectTypes(nativeP);
                Execute(OriginalSapObject,"AddSubprojectTypes");
                
            }
            catch (System.Exception ex)
            {
                throw;
            }
            
        }
        public void UpdateSubprojectTypes(CylaLia.BaseLayer.DI.PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection)
        {
            try
            {
        
                // The same unwrapping rule as in AddSubprojectTypes applies. The native service
                // only ever receives the original object, never the wrapper.
                var nativeP = (pIPMC_SubprojectTypesCollection as CylaLia.SAP.PMC_SubprojectTypesCollectionSap).OriginalSapObject;
                projectmanagementconfigurationservice.UpdateSubprojectTypes(nativeP);
                Execute(OriginalSapObject,"UpdateSubprojectTypes");
                
            }
            catch (System.Exception ex)
            {
                throw;
            }
            
        }
        public void DeleteSubprojectTypes(CylaLia.BaseLayer.DI.PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection)
        {
            try
            {
        
                var nativeP = (pIPMC_SubprojectTypesCollection as CylaLia.SAP.PMC_SubprojectTypesCollectionSap).OriginalSapObject;
                projectmanagementconfigurationservice.DeleteSubprojectTypes(nativeP);
                // Execute is reached only if the native delete returned without throwing.
                Execute(OriginalSapObject,"DeleteSubprojectTypes");
                
            }
            catch (System.Exception ex)
            {
                throw;
            }
            
        }
    }
}
