/*
 * Passes persistence calls for business places through to the wrapped businessplaces object, and
 * after each call except GetAsXML hands OriginalSapObject and the method's name to Execute.
 * GetByKey, Update and Add first ask TransactionManager whether Token is already in a transaction.
 * Inside one, they run directly; otherwise the same call-then-Execute sequence runs as a delegate
 * through SingleExecutionWithoutTransaction. The file methods skip that check, and each catch
 * rethrows the exception unchanged.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces
    {
        [Log]
        public void SaveToFile(string bstrFileName)
        {
            try
            {
                // The wrapped call runs first, so if it throws, Execute is never reached.
                businessplaces.SaveToFile(bstrFileName);
                this.Execute(this.OriginalSapObject, "SaveToFile");
            }
            catch (Exception exc)
            {
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see the wrapped object's error.
                throw;
            }
        }
        [Log]
        public void SaveXML(ref string pbstrFileName)
        {
            try
            {
                businessplaces.SaveXML(ref pbstrFileName);
                this.Execute(this.OriginalSapObject, "SaveXML");
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        [Log]
        public string GetAsXML()
        {
            try
            {
                // Unlike the save methods, no Execute call follows the XML read.
                return businessplaces.GetAsXML();
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        [Log]
        public bool GetByKey(int lBplId)
        {
            // The delegate in the else branch captures this local copy of the key.
            int local_lBplId = lBplId;
            
            try
            {
                if (TransactionManager.InTransaction(Token))
                {
                    // The result is held in ret so Execute runs before the value is returned; for
                    // example, a false from GetByKey is still followed by Execute.
                    bool ret = businessplaces.GetByKey(local_lBplId);
                    this.Execute(this.OriginalSapObject, "GetByKey");
                    return ret;
                }
                else
                {
                    // The method returns whatever SingleExecutionWithoutTransaction yields for the
                    // delegate, typed bool to match GetByKey.
                    return TransactionManager.SingleExecutionWithoutTransaction<bool>(delegate()
                    {
                        bool ret = businessplaces.GetByKey(local_lBplId);
                        this.Execute(this.OriginalSapObject, "GetByKey");
                        return ret;
                    }, Token);
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        [Log]
        public int Update()
        {
            try
            {
                // Both branches make the same call followed by Execute, so a change to one must be
                // mirrored in the other to keep behaviour identical with or without an open
                // transaction.
                if (TransactionManager.InTransaction(Token))
                {
                    int ret = businessplaces.Update();
                    this.Execute(this.OriginalSapObject, "Update");
                    return ret;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction<int>(delegate()
                    {
                        int ret = businessplaces.Update();
                        this.Execute(this.OriginalSapObject, "Update");
                        return ret;
                    }, Token);
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        [Log]
        public int Add()
        {
            try
            {
                if (TransactionManager.InTransaction(Token))
                {
                    int ret = businessplaces.Add();
                    this.Execute(this.OriginalSapObject, "Add");
                    return ret;
                }
                else
                {
                    // As in Update, the int from businessplaces.Add is returned only after Execute
                    // has run.
                    return TransactionManager.SingleExecutionWithoutTransaction<int>(delegate()
                    {
                        int ret = businessplaces.Add();
                        this.Execute(this.OriginalSapObject, "Add");
                        return ret;
                    }, Token);
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }
    }
}
