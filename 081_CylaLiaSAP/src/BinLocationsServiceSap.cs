/*
 * Lets callers use the SAP Business One bin-location service through the base-layer
 * BinLocationsService interface while holding a single SAPbobsCOM.BinLocationsService COM object.
 * Each operation unwraps its wrapper argument to the underlying SAP object, calls the COM service,
 * and wraps any result with Wrapper.GetWrapper, passing this instance as owner. Get, Add and
 * GetList also record a DisposeDecriptor that can repeat the same SAP call, and every CRUD call
 * then reports its method name to base.Execute. DisposeImp releases the COM object, after which
 * the instance has no service to call.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
   

    /// <summary>
    /// The WrapperType argument ties this class to the SAP COM type it stands in for.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationsService))]

    internal class BinLocationsServiceSap : BaseCOMBridge, BinLocationsService
    {
        /// <summary>
        /// Shared by every method and by the OriginalSapObject property; it becomes null after
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.BinLocationsService binlocationsservice;
        
        private String token;
        
        public SAPbobsCOM.BinLocationsService OriginalSapObject
        { get { return binlocationsservice; }
            private set { binlocationsservice = value;}
        }
        public BinLocationsServiceSap(SAPbobsCOM.BinLocationsService __binlocationsservice)


        {
            // The catch blocks here and below only rethrow, keeping the original stack trace, so
            // COM exceptions reach the caller unchanged.
            try
            {


            binlocationsservice = __binlocationsservice;
            }
            catch (Exception)
            {

                throw;
            }


            
        }

        public string Token { get => this.token; set => this.token = value; }

        
        public object GetDataInterface(CylaLia.BaseLayer.DI.BinLocationsServiceDataInterfaces enumMSDI)
        {
            // The conversion runs before the try. An enum value with no SAP counterpart fails
            // here, before the service is called.
            SAPbobsCOM.BinLocationsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BinLocationsServiceDataInterfaces>(enumMSDI);
            try
            {
                
                // Unlike Get, Add and GetList, the wrapped data interface is not added to
                // disposables.
                var value =  Wrapper.Wrapper.GetWrapper( binlocationsservice.GetDataInterface(_enummsdi) ,this);
              
                return value;
            }
            catch (Exception)
            {
                
                throw;
            }
            

        }
        
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
          
            try
            {
                
                var value =  Wrapper.Wrapper.GetWrapper( binlocationsservice.GetDataInterfaceFromXMLFile(bstrFileName) ,this);
              
                return value;
            }
            catch (Exception)
            {
                
                throw;
            }
            

        }
        
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
          
            try
            {
                
                var value =  Wrapper.Wrapper.GetWrapper( binlocationsservice.GetDataInterfaceFromXMLString(bstrXMLString) ,this);
              
                return value;
            }
            catch (Exception)
            {
                
                throw;
            }
            

        }
        
        public CylaLia.BaseLayer.DI.BinLocation Get(CylaLia.BaseLayer.DI.BinLocationParams pIBinLocationParams)
        {

            // The argument must be a BinLocationParamsSap. For any other type, or for null, the
            // `as` cast gives null and reading OriginalSapObject throws a NullReferenceException.
            SAPbobsCOM.BinLocationParams _pibinlocationparams = (pIBinLocationParams as BinLocationParamsSap).OriginalSapObject;

            dynamic x;
            try
            {
                x =  Wrapper.Wrapper.GetWrapper( binlocationsservice.Get(_pibinlocationparams) ,this);
                // The lambda captures the already unwrapped parameters, so it repeats the same SAP
                // Get with the same key. Nothing is registered if the COM call above threw.
                disposables.Add(new DisposeDecriptor() { BaseObject = x, 
                    GetOriginSAPValueMethod = () =>{ return binlocationsservice.Get(_pibinlocationparams);}, NameMethod = "Get" });
                
                // Runs only after the COM call and the registration have both succeeded.
                base.Execute(this.OriginalSapObject,"Get");
                
                // Assigning from dynamic converts at run time, so a wrapper of the wrong type
                // fails here rather than at compile time.
                CylaLia.BaseLayer.DI.BinLocation value = x;
                return value;
            }
            catch (Exception)
            {
                
                throw;
            }
            
        }
        
        public CylaLia.BaseLayer.DI.BinLocationParams Add(CylaLia.BaseLayer.DI.BinLocation pIBinLocation)
        {
      
              // The argument must be a BinLocationSap. Any other type, or null, raises a
              // NullReferenceException before the try.
              SAPbobsCOM.BinLocation _pibinlocation = (pIBinLocation as BinLocationSap).OriginalSapObject;

            dynamic x;
            try
            {
                // The SAP Add returns the key parameters of the new bin, wrapped here as
                // BinLocationParams.
                x =  Wrapper.Wrapper.GetWrapper( binlocationsservice.Add(_pibinlocation) ,this);
                disposables.Add(new DisposeDecriptor() { BaseObject = x, 
                    GetOriginSAPValueMethod = () =>{ return binlocationsservice.Add(_pibinlocation);}, NameMethod = "Add" });
                
                base.Execute(this.OriginalSapObject,"Add");
                
                CylaLia.BaseLayer.DI.BinLocationParams value = x;
                return value;
            }
            catch (Exception)
            {
                
                throw;
            }
            
        }
        
        public void Update(CylaLia.BaseLayer.DI.BinLocation pIBinLocation)
        {

              SAPbobsCOM.BinLocation _pibinlocation = (pIBinLocation as BinLocationSap).OriginalSapObject;

            try
            {
                 // No result is returned, so Update registers no DisposeDecriptor and only reports
                 // to Execute.
                 binlocationsservice.Update(_pibinlocation);
                
                base.Execute(this.OriginalSapObject,"Update");
                
                
            }
            catch (Exception)
            {
                
                throw;
            }
            
        }
        
        public void Delete(CylaLia.BaseLayer.DI.BinLocationParams pIBinLocationParams)
        {

              SAPbobsCOM.BinLocationParams _pibinlocationparams = (pIBinLocationParams as BinLocationParamsSap).OriginalSapObject;

            try
            {
                 // As with Update, nothing is wrapped or registered. Only the COM call and the
                 // Execute report happen.
                 binlocationsservice.Delete(_pibinlocationparams);
                
                base.Execute(this.OriginalSapObject,"Delete");
                
                
            }
            catch (Exception)
            {
                
                throw;
            }
            
        }
        
        public CylaLia.BaseLayer.DI.BinLocationCollectionParams GetList()
        {
            

            dynamic x;
            try
            {
                // The list comes back as a collection-params object, wrapped and registered in the
                // same way as Get.
                x =  Wrapper.Wrapper.GetWrapper( binlocationsservice.GetList() ,this);
                disposables.Add(new DisposeDecriptor() { BaseObject = x, 
                    GetOriginSAPValueMethod = () =>{ return binlocationsservice.GetList();}, NameMethod = "GetList" });
                
                base.Execute(this.OriginalSapObject,"GetList");
                
                CylaLia.BaseLayer.DI.BinLocationCollectionParams value = x;
                return value;
            }
            catch (Exception)
            {
                
                throw;
            }
            
        }

        public override void DisposeImp()
        {
            try
            {
                
                
                
                // Releases the COM reference first. Nulling it afterwards means any later call on
                // this instance fails with a NullReferenceException.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                
                        OriginalSapObject = null;
            }
            catch (Exception)
            {
                
                throw;
            }

        }
        
        public override object GetOriginalSapObject()
        
        {
            
            try
            {
                // Returns the raw COM object, or null after DisposeImp.
                var value = binlocationsservice;
                return value;
            }
            catch (Exception)
            {
                
                throw;
            }

        }
        
        public override void SetOriginalSapObject(object newObject)
        {
            
            try
            {
                // The direct cast throws InvalidCastException for a non-BinLocationsService
                // object. Null is accepted and leaves the instance without a service.
                binlocationsservice = (SAPbobsCOM.BinLocationsService) newObject;
            }
            catch (Exception)
            {
                
                throw;
            }

        }
        
    }
    
}
