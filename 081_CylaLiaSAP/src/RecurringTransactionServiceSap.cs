using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Links this bridge to the COM service type it wraps, so the wrapper layer can map between the
    /// two.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.RecurringTransactionService))]
    internal class RecurringTransactionServiceSap : BaseCOMBridge, RecurringTransactionService
    {
        /// <summary>
        /// Orginal SAP Object
        /// </summary>
        public SAPbobsCOM.RecurringTransactionService OriginalSapObject
        {
            get
            {
                return recurringtransactionservice;
            }
            private set
            {
                recurringtransactionservice = value;
            }
        }

        private SAPbobsCOM.RecurringTransactionService recurringtransactionservice;

        public RecurringTransactionServiceSap(SAPbobsCOM.RecurringTransactionService __recurringtransactionservice) : base()
        {
            recurringtransactionservice = __recurringtransactionservice;
        }
    
        #region General implementations

        #region Token
        /// <summary>
        /// Holds the token value only; the setter does no checks.
        /// </summary>
        private string ptp;

        /// <summary>
        /// Determines a dynamic change in company resource, i.e. SAP Objects, Recordsets, SQL Codes                     				This token becomes part of every Server Session Identifier and it is needed in each such change to ensure token persistence.
        /// </summary>
        public string Token
        {
            get
            {
                return ptp;
            }

			set
			{
				ptp = value;
			}
	}
        #endregion
        #region GetDataInterface
        /// <summary>
        /// Gets a pointer to a data Interface or an Interface collection
        /// </summary>
        /// <param name="enumMSDI">represents a data Interface type according to the RecurringTransactionServiceDataInterfaces enum</param>
        /// <returns>a pointer to the inteface type requested or if the request is a collection the items desired</returns>
        public object GetDataInterface(RecurringTransactionServiceDataInterfaces enumMSDI)
        {
			// The framework enum is converted to the SAP enum first, since the COM method only
			// accepts its own enum type.
			var p =  Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RecurringTransactionServiceDataInterfaces>(enumMSDI);
            // Every COM result is wrapped with this bridge as its parent, so callers never handle
            // raw SAP objects.
            return Wrapper.Wrapper.GetWrapper( recurringtransactionservice.GetDataInterface(p), this);
        }
        #endregion
        #region GetDataInterfaceFromXMLFile
        /// <summary>
        /// Gets a pointer to a data Interface according to an XML defined in a file
        /// </summary>
        /// <param name="bstrFileName">file containing XML</param>
        /// <returns>a pointer to the interface type requested</returns>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
			
            return Wrapper.Wrapper.GetWrapper( recurringtransactionservice.GetDataInterfaceFromXMLFile( bstrFileName), this);
        }
        #endregion
        #region GetDataInterfaceFromXMLString
        /// <summary>
        /// Gets a pointer to a data Interface specified in an XML
        /// </summary>
        /// <param name="bstrXMLString">XML string containing the appropriate valid Service interface query</param>
        /// <returns>a pointer to the interface type requested</returns>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
			
            return Wrapper.Wrapper.GetWrapper( recurringtransactionservice.GetDataInterfaceFromXMLString( bstrXMLString), this);
        }
        #endregion
        #region GetRecurringTransaction
        public RclRecurringTransaction GetRecurringTransaction(RclRecurringTransactionParams pIRclRecurringTransactionParams)
        {
			
			// The cast with "as" gives null for any params object that is not the SAP-backed
			// wrapper, and reading OriginalSapObject on it then throws a NullReferenceException.
			// Only wrappers made by this layer can be passed in.
			SAPbobsCOM.RclRecurringTransactionParams _pirclrecurringtransactionparams  = (pIRclRecurringTransactionParams as RclRecurringTransactionParamsSap).OriginalSapObject;
			var __result = Wrapper.Wrapper.GetWrapper( recurringtransactionservice.GetRecurringTransaction(_pirclrecurringtransactionparams), this);

			// Recording the result with a lambda that repeats the same service call lets the base
			// bridge fetch a fresh COM object later and swap it in, for example after a token
			// change. The lambda captures the unwrapped params, so those must stay valid as long
			// as the descriptor is kept.
			disposables.Add(new DisposeDecriptor { BaseObject = __result, GetOriginSAPValueMethod = () => recurringtransactionservice.GetRecurringTransaction(_pirclrecurringtransactionparams), NameMethod = "GetRecurringTransaction"});Execute(OriginalSapObject, "GetRecurringTransaction");
			return __result; 
        }
        #endregion
        #region DeleteRecurringTransactions
        public void DeleteRecurringTransactions(CylaLia.BaseLayer.DI.RclRecurringTransactionParamsCollection pIRclRecurringTransactionParamsCollection)
        {
			
			// Same rule as the other parameter casts: the collection must be the SAP-backed
			// wrapper, or the property access throws before anything is deleted.
			SAPbobsCOM.RclRecurringTransactionParamsCollection _pirclrecurringtransactionparamscollection  = (pIRclRecurringTransactionParamsCollection as RclRecurringTransactionParamsCollectionSap).OriginalSapObject;
			// Nothing is returned and nothing is added to disposables, because deleting produces
			// no COM object that would need releasing or reloading.
			recurringtransactionservice.DeleteRecurringTransactions( _pirclrecurringtransactionparamscollection);
			Execute(OriginalSapObject, "DeleteRecurringTransactions");
        }
        #endregion
        #region GetAvailableRecurringTransactions
        public RclRecurringTransactionCollection GetAvailableRecurringTransactions()
        {
			
			var __result = Wrapper.Wrapper.GetWrapper( recurringtransactionservice.GetAvailableRecurringTransactions(), this);

			disposables.Add(new DisposeDecriptor { BaseObject = __result, GetOriginSAPValueMethod = () => recurringtransactionservice.GetAvailableRecurringTransactions(), NameMethod = "GetAvailableRecurringTransactions"});Execute(OriginalSapObject, "GetAvailableRecurringTransactions");
			return __result; 
        }
        #endregion
        #region ExecuteRecurringTransactions
        public RclRecurringTransactionCollection ExecuteRecurringTransactions(CylaLia.BaseLayer.DI.RclRecurringTransactionParamsCollection pIRclRecurringTransactionParamsCollection, RclRecurringExecutionParams pIRclRecurringExecutionParams)
        {
			
			// Both arguments are unwrapped before the call, so an unsupported wrapper type fails
			// here and no transaction is executed.
			SAPbobsCOM.RclRecurringTransactionParamsCollection _pirclrecurringtransactionparamscollection  = (pIRclRecurringTransactionParamsCollection as RclRecurringTransactionParamsCollectionSap).OriginalSapObject;
			SAPbobsCOM.RclRecurringExecutionParams _pirclrecurringexecutionparams  = (pIRclRecurringExecutionParams as RclRecurringExecutionParamsSap).OriginalSapObject;
			var __result = Wrapper.Wrapper.GetWrapper( recurringtransactionservice.ExecuteRecurringTransactions(_pirclrecurringtransactionparamscollection, _pirclrecurringexecutionparams), this);

			// Running the recorded lambda again would execute the transactions a second time, not
			// just reload the object, since it repeats the full execute call.
			disposables.Add(new DisposeDecriptor { BaseObject = __result, GetOriginSAPValueMethod = () => recurringtransactionservice.ExecuteRecurringTransactions(_pirclrecurringtransactionparamscollection, _pirclrecurringexecutionparams), NameMethod = "ExecuteRecurringTransactions"});Execute(OriginalSapObject, "ExecuteRecurringTransactions");
			return __result; 
        }
        #endregion
        #region DisposeImp
        /// <summary>
        /// Releases the COM reference and then clears the field, so later use of OriginalSapObject
        /// sees null instead of a released object.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion
        #region GetOriginalSapObject
        public override object GetOriginalSapObject()
        {
			return recurringtransactionservice;
        }
        #endregion
        #region SetOriginalSapObject
        public override void SetOriginalSapObject(object newObject)
        {
			// The dynamic cast means an object of the wrong type is only caught at runtime, when
			// the assignment throws.
			recurringtransactionservice = (dynamic)newObject;
        }
        #endregion
        #endregion

    }
}
