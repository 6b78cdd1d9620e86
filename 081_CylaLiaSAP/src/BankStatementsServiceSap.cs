/*
 * Wraps the SAP Business One bank statements COM service behind the BankStatementsService
 * interface. Each call unwraps its wrapper arguments to their COM objects, invokes the COM service
 * and wraps any returned COM object with this bridge as parent. Calls that return a result
 * register it for disposal. Every call then runs Execute with the method name. DisposeImp releases
 * the underlying COM object, so no call may follow it.
 */
namespace CylaLia.SAP
{
    using System;
    using BaseCom;
    using CylaLia.BaseLayer.DI;
    using SAP.Wrapper;
    using SAP.Common;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BankStatementsService))]
    internal class BankStatementsServiceSap : BaseCOMBridge, BankStatementsService
    {
        /// <summary>
        /// The wrapped COM service; it is null after DisposeImp and is replaced by
        /// SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.BankStatementsService bankstatementsservice;
        /// <summary>
        /// Only stored and returned here; no method in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.BankStatementsService OriginalSapObject { get => bankstatementsservice; private set => bankstatementsservice = value; }
        public BankStatementsServiceSap(SAPbobsCOM.BankStatementsService __bankstatementsservice) => bankstatementsservice = __bankstatementsservice;

        public string Token { get => token; set => token = value; }
        /// <summary>
        /// The enum is converted to the SAP enum, and the dynamic cast makes GetWrapper's overload
        /// resolve on the returned object's runtime type. These results are not added to
        /// disposables.
        /// </summary>
        public object GetDataInterface(BankStatementsServiceDataInterfaces enumMSDI) => Wrapper.Wrapper.GetWrapper((dynamic)bankstatementsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BankStatementsServiceDataInterfaces>(enumMSDI)), this);
        public object GetDataInterfaceFromXMLFile(string bstrFileName) => Wrapper.Wrapper.GetWrapper((dynamic)bankstatementsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

        public object GetDataInterfaceFromXMLString(string bstrXMLString) => Wrapper.Wrapper.GetWrapper((dynamic)bankstatementsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

        public BankStatementParams AddBankStatement(BankStatement pIBankStatement)
        {
            // The argument must be a BankStatementSap: any other implementation makes the as-cast
            // yield null, and reading OriginalSapObject then throws NullReferenceException.
            SAPbobsCOM.BankStatement _pibankstatement = (pIBankStatement as BankStatementSap).OriginalSapObject;
            var result = (dynamic)Wrapper.Wrapper.GetWrapper(bankstatementsservice.AddBankStatement(_pibankstatement), this);
            // The descriptor keeps the method name and a delegate that repeats this same COM call
            // with the same argument. It is recorded only after the call returns; if the COM call
            // throws, nothing is registered and Execute does not run.
            this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return bankstatementsservice.AddBankStatement(_pibankstatement); }, NameMethod = "AddBankStatement" });
            Execute(OriginalSapObject, "AddBankStatement");
            return result;
        }
        public void UpdateBankStatement(BankStatement pIBankStatement)
        {
            SAPbobsCOM.BankStatement _pibankstatement = (pIBankStatement as BankStatementSap).OriginalSapObject;
            // No result is returned, so unlike the Add and Get calls nothing is added to
            // disposables.
            bankstatementsservice.UpdateBankStatement(_pibankstatement);
            Execute(OriginalSapObject, "UpdateBankStatement");
        }
        public void DeleteBankStatement(BankStatementParams pIBankStatementParams)
        {
            SAPbobsCOM.BankStatementParams _pibankstatementparams = (pIBankStatementParams as BankStatementParamsSap).OriginalSapObject;
            bankstatementsservice.DeleteBankStatement(_pibankstatementparams);
            Execute(OriginalSapObject, "DeleteBankStatement");
        }
        public BankStatement GetBankStatement(BankStatementParams pIBankStatementParams)
        {
            SAPbobsCOM.BankStatementParams _pibankstatementparams = (pIBankStatementParams as BankStatementParamsSap).OriginalSapObject;
            var result = (dynamic)Wrapper.Wrapper.GetWrapper(bankstatementsservice.GetBankStatement(_pibankstatementparams), this);
            this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return bankstatementsservice.GetBankStatement(_pibankstatementparams); }, NameMethod = "GetBankStatement" });
            Execute(OriginalSapObject, "GetBankStatement");
            return result;
        }
        public BankStatementsParams GetBankStatementList(BankStatementsFilter pIBankStatementsFilter)
        {
            SAPbobsCOM.BankStatementsFilter _pibankstatementsfilter = (pIBankStatementsFilter as BankStatementsFilterSap).OriginalSapObject;
            var result = (dynamic)Wrapper.Wrapper.GetWrapper(bankstatementsservice.GetBankStatementList(_pibankstatementsfilter), this);
            this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return bankstatementsservice.GetBankStatementList(_pibankstatementsfilter); }, NameMethod = "GetBankStatementList" });
            Execute(OriginalSapObject, "GetBankStatementList");
            return result;
        }


        public override void DisposeImp()
        {
            // Releases the COM reference first; nulling the field afterwards makes any later call
            // fail rather than touch a released object.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return bankstatementsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at runtime. An object that is not a
            // SAPbobsCOM.BankStatementsService throws here rather than at a later call.
            bankstatementsservice = (dynamic)newObject;
        }

    }
}
