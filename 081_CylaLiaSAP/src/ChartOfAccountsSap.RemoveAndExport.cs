/*
 * Forwards removal and XML or file export of a chart-of-accounts record to the wrapped SAP
 * Business One object, and releases that COM object on disposal. Remove, SaveXML and SaveToFile
 * each call Execute with the original SAP object and the operation name after the wrapped call
 * returns, while GetAsXML does not. Only Remove depends on the transaction state tied to Token.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
namespace CylaLia.SAP
{
    internal partial class ChartOfAccountsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChartOfAccounts
    {
        public int Remove()
        {
            try
            {
                // If a transaction is already open for Token, the removal joins it. Otherwise the
                // same two steps run once through SingleExecutionWithoutTransaction.
                if (TransactionManager.InTransaction(Token))
                {
                    // The DI API result code is returned unchanged after Execute runs: 0 means
                    // success, and any other value is an error code.
                    var retVal = chartofaccounts.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return retVal;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                    {
                        var retVal = chartofaccounts.Remove();
                        Execute(OriginalSapObject, "Remove");
                        return retVal;
                    }, Token);
                }

            }
            catch (Exception ex)
            {
                // A bare throw rethrows the exception with its original stack trace intact.
                throw;
            }
        }

        public void SaveXML(ref string FileName)
        {
            try
            {
                chartofaccounts.SaveXML(ref FileName);
                Execute(OriginalSapObject, "SaveXML");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public string GetAsXML()
        {
            try
            {
                var retVal = chartofaccounts.GetAsXML();
                return retVal;
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        public void SaveToFile(string FileName)
        {
            try
            {
                chartofaccounts.SaveToFile(FileName);
                Execute(OriginalSapObject, "SaveToFile");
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
                Memory.ReleaseCOMObject(OriginalSapObject);
                // Clearing the field after the release keeps later calls from reaching the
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
                var retVal = chartofaccounts;
                return retVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
