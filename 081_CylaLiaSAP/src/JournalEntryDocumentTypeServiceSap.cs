/*
 * Wraps an SAPbobsCOM JournalEntryDocumentTypeService COM object behind the CylaLia base-layer
 * interface. Each method unwraps its base-layer argument to the underlying SAP object by casting
 * it to the concrete Sap wrapper class. It then forwards the call to the COM service and wraps any
 * result with Wrapper.GetWrapper, passing this as parent. Execute is called with the method name
 * only after the SAP call returns. Add, Get and GetList also record the result in the inherited
 * disposables list, and DisposeImp releases the held COM object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Microsoft.VisualBasic;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.JournalEntryDocumentTypeService))]
    class JournalEntryDocumentTypeServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntryDocumentTypeService
    {

        #region members

        /// <summary>
        /// The wrapped COM service that every call goes through; it becomes null once DisposeImp
        /// has run.
        /// </summary>
        private SAPbobsCOM.JournalEntryDocumentTypeService journalentrydocumenttypeservice;


       /// <summary>
       /// Backs the Token property only; no shown method passes it on to SAP.
       /// </summary>
       private string token;
        #endregion

        #region propreties
        public SAPbobsCOM.JournalEntryDocumentTypeService OriginalSapObject
        {
            get { return journalentrydocumenttypeservice; }
            private set { journalentrydocumenttypeservice = value; }
        }
        #endregion

        #region constructors
        public JournalEntryDocumentTypeServiceSap(SAPbobsCOM.JournalEntryDocumentTypeService __journalentrydocumenttypeservice)
        {
            journalentrydocumenttypeservice = __journalentrydocumenttypeservice;
        }
        #endregion


         #region properties
        /// <summary>
        /// Declared with new, so it hides any Token member of the base class rather than overriding
        /// it.
        /// </summary>
        public new string Token
        {
            get { return token; }
            set { token = value; }
        }
        #endregion
        #region overriden methods

        public object GetDataInterface(CylaLia.BaseLayer.DI.JournalEntryDocumentTypeServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum is converted to its SAPbobsCOM counterpart before reaching the
            // COM call.
            SAPbobsCOM.JournalEntryDocumentTypeServiceDataInterfaces _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.JournalEntryDocumentTypeServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(journalentrydocumenttypeservice.GetDataInterface(_enumMSDI), this);
        }

        public new object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            
            return Wrapper.Wrapper.GetWrapper(journalentrydocumenttypeservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public new object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            
            return Wrapper.Wrapper.GetWrapper(journalentrydocumenttypeservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        #endregion
        #region methods

        public CylaLia.BaseLayer.DI.JournalEntryDocumentTypeParams Add(CylaLia.BaseLayer.DI.JournalEntryDocumentType pIJournalEntryDocumentType)
        {
            try
            {
                
                // If the argument is not a JournalEntryDocumentTypeSap, the as cast yields null,
                // and reading OriginalSapObject then throws a NullReferenceException. The catch
                // block rethrows that exception unchanged.
                SAPbobsCOM.JournalEntryDocumentType _pijournalentrydocumenttype = (((pIJournalEntryDocumentType as CylaLia.SAP.JournalEntryDocumentTypeSap)).OriginalSapObject);
                var value = Wrapper.Wrapper.GetWrapper(journalentrydocumenttypeservice.Add(_pijournalentrydocumenttype), this);
                
					// The descriptor keeps the wrapper together with a lambda capturing the same
					// SAP argument. Invoking GetOriginSAPValueMethod therefore calls Add on the
					// service again.
					disposables.Add(new DisposeDecriptor() { BaseObject = value, GetOriginSAPValueMethod = () => journalentrydocumenttypeservice.Add(_pijournalentrydocumenttype) , NameMethod ="Add" } );
                // Runs only after the SAP call and the bookkeeping succeed, so a failing Add
                // neither reaches Execute nor leaves an entry in disposables.
                Execute(OriginalSapObject, "Add");
                return value;
            }

            catch (System.Exception ex)
            {
                // A bare throw keeps the original stack trace, so this catch has no effect on
                // callers.
                throw;
            }
        } 

        public void Update(CylaLia.BaseLayer.DI.JournalEntryDocumentType pIJournalEntryDocumentType)
        {
            try
            {
                
                // Same unwrapping rule as Add: any other implementation of the interface fails
                // with a NullReferenceException.
                SAPbobsCOM.JournalEntryDocumentType p = (((pIJournalEntryDocumentType as CylaLia.SAP.JournalEntryDocumentTypeSap)).OriginalSapObject);
                journalentrydocumenttypeservice.Update(p);
                Execute(OriginalSapObject, "Update");
            }

            catch (System.Exception ex)
            {
                throw;
            }
        } 

        public void Delete(CylaLia.BaseLayer.DI.JournalEntryDocumentTypeParams pIJournalEntryDocumentTypeParams)
        {
            try
            {
                
                // Params objects must be JournalEntryDocumentTypeParamsSap instances to be
                // unwrapped.
                SAPbobsCOM.JournalEntryDocumentTypeParams p = (((pIJournalEntryDocumentTypeParams as CylaLia.SAP.JournalEntryDocumentTypeParamsSap)).OriginalSapObject);
                journalentrydocumenttypeservice.Delete(p);
                Execute(OriginalSapObject, "Delete");
            }

            catch (System.Exception ex)
            {
                throw;
            }
        } 

        public CylaLia.BaseLayer.DI.JournalEntryDocumentType Get(CylaLia.BaseLayer.DI.JournalEntryDocumentTypeParams pIJournalEntryDocumentTypeParams)
        {
            try
            {
                
                SAPbobsCOM.JournalEntryDocumentTypeParams _pijournalentrydocumenttypeparams = (((pIJournalEntryDocumentTypeParams as CylaLia.SAP.JournalEntryDocumentTypeParamsSap)).OriginalSapObject);
                var value = Wrapper.Wrapper.GetWrapper(journalentrydocumenttypeservice.Get(_pijournalentrydocumenttypeparams), this);
                
					// As in Add, the captured lambda would repeat the Get lookup with the same
					// params object.
					disposables.Add(new DisposeDecriptor() { BaseObject = value, GetOriginSAPValueMethod = () => journalentrydocumenttypeservice.Get(_pijournalentrydocumenttypeparams) , NameMethod ="Get" } );
                Execute(OriginalSapObject, "Get");
                return value;
            }

            catch (System.Exception ex)
            {
                throw;
            }
        } 

        public CylaLia.BaseLayer.DI.JournalEntryDocumentTypeParamsCollection GetList()
        {
            try
            {
                
                // GetList takes no argument, so there is nothing to unwrap; only the result is
                // wrapped.
                var value = Wrapper.Wrapper.GetWrapper(journalentrydocumenttypeservice.GetList(), this);
                
					disposables.Add(new DisposeDecriptor() { BaseObject = value, GetOriginSAPValueMethod = () => journalentrydocumenttypeservice.GetList() , NameMethod ="GetList" } );
                Execute(OriginalSapObject, "GetList");
                return value;
            }

            catch (System.Exception ex)
            {
                throw;
            }
        } 

        #endregion

        public override void DisposeImp()
        {
            try
            {
                // Releases the COM reference first and then clears the field, so later calls to
                // GetOriginalSapObject return null.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
                
            }

            catch (System.Exception ex)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {
                
                return journalentrydocumenttypeservice;
                
            }

            catch (System.Exception ex)
            {
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // A non-null object of another type throws an InvalidCastException here, while
                // null is stored as is.
                OriginalSapObject = ((SAPbobsCOM.JournalEntryDocumentTypeService)(newObject));
                
            }

            catch (System.Exception ex)
            {
                throw;
            }
        }
    }
}
