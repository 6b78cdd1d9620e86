/*
 * Runs the withholding tax code operations of the wrapped SAP DI object through the transaction
 * manager, keyed by Token. When a transaction is already open for that token, each operation runs
 * inline at once; otherwise it is handed to SingleExecutionWithoutTransaction together with the
 * token. Inside either path the DI call on withholdingtaxcodes comes first, then Execute is called
 * with OriginalSapObject and the operation name. The DI result is returned unchanged. Disposal
 * releases OriginalSapObject as a COM object and clears the field.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using System.Collections.Generic;


namespace CylaLia.SAP
{
    internal partial class WithholdingTaxCodesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WithholdingTaxCodes, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public bool GetByKey(string bstrWtCode)
        {
            try
            {
                var FixedMember = bstrWtCode;
                // Both branches run the same body, so GetByKey behaves the same whether or not a
                // transaction is open; only the wrapping around the call differs.
                var res = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? new Func<bool>(() =>
                 {

                     // The key lookup result is stored before Execute runs, so the value returned
                     // is the DI call's own result.
                     var Res = withholdingtaxcodes.GetByKey(FixedMember); 
                     // Execute runs even when the lookup fails: if GetByKey returns false, Execute
                     // is still called and false is returned.
                     Execute(OriginalSapObject, "GetByKey");
                     return Res;

                 })() : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                 {

                     var Res = withholdingtaxcodes.GetByKey(FixedMember);
                     Execute(OriginalSapObject, "GetByKey");

                     return Res;

                 }, Token);
                return res;
            }
            catch (Exception ex)
            {
                // The bare throw rethrows with the original stack trace, so callers see the DI or
                // transaction-manager exception unchanged.
                throw;
            }
        }

        public int Add()
        {
            try
            {



                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? new Func<int>(() =>
                   {

                       // The DI return code from Add is passed back as is, and Execute follows
                       // regardless of its value.
                       var Res = withholdingtaxcodes.Add(); 
                       Execute(OriginalSapObject, "Add");
                       return Res;

                   })() : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                   {

                       var Res = withholdingtaxcodes.Add();
                       Execute(OriginalSapObject, "Add");

                       return Res;

                   }, Token);
            }
            catch (Exception ex)
            {
                throw;
            }



        }

        public int Update()
        {
            try
            {



                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? new Func<int>(() =>
                {

                    var Res = withholdingtaxcodes.Update();
                    Execute(OriginalSapObject, "Update");
                    return Res;

                })() : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                {

                    var Res = withholdingtaxcodes.Update();
                    Execute(OriginalSapObject, "Update");

                    return Res;

                }, Token);
            }
            catch (Exception ex)
            {
                throw;
            }



        }

        public int Remove()
        {
            try
            {



                // Remove uses the same pattern as Add and Update: the DI call first, then Execute,
                // with the DI code returned.
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? new Func<int>(() =>
                {

                    var Res = withholdingtaxcodes.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return Res;

                })() : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                {

                    var Res = withholdingtaxcodes.Remove();
                    Execute(OriginalSapObject, "Remove");

                    return Res;

                }, Token);
            }
            catch (Exception ex)
            {
                throw;
            }



        }

        public override void DisposeImp()
        {
            try
            {
                
                // Only OriginalSapObject is released here; withholdingtaxcodes is left as it is.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                // The field is cleared after release, so later code reads null instead of the
                // released COM object.
                OriginalSapObject = null;
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        public override object GetOriginalSapObject()
        {
            try
            {

                // This returns withholdingtaxcodes, not OriginalSapObject, the field that
                // DisposeImp releases.
                return withholdingtaxcodes;
            }
            catch (Exception ex)
            {
                throw;
            }

        }
    }
}
