/*
 * Forwards error-code, new-key, transaction, password and cache calls to the underlying company
 * object and returns its results unchanged. GetCompanyService does more: it wraps the returned
 * service, records in disposables how to fetch it again, then calls Execute.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class CompanySap
    {
        public int GetLastErrorCode()
        {
            try
            {
                // If company is null, the stored _LastErrorCode is returned instead.
                return company?.GetLastErrorCode() ?? _LastErrorCode;
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace intact, as in
                // every method here.
                throw;
            }
        }
        public string GetNewObjectKey()
        {
            try
            {
                return company.GetNewObjectKey();
            }
            catch (Exception)
            {
                throw;
            }
        }
        public bool IsDTCTransactionObjectSet()
        {
            try
            {
                return company.IsDTCTransactionObjectSet();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CylaLia.BaseLayer.DI.CompanyService GetCompanyService()
        {
            try
            {
                dynamic sapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CompanyService>(company.GetCompanyService(), this);
                // The lambda calls company.GetCompanyService again instead of capturing the first
                // result.
                disposables.Add(new DisposeDecriptor() { BaseObject = sapObject, GetOriginSAPValueMethod = () => company.GetCompanyService(), NameMethod = "GetCompanyService" });
                Execute(OriginalSapObject, "GetCompanyService");
                // The dynamic wrapper is converted to the declared CompanyService return type at
                // runtime.
                return sapObject;
            }
            catch (Exception)
            {
                throw;
            }
        }
 
        public int ChangePassword(
        [NotLogged] string NewPassword)
        {
            try
            {
            return company.ChangePassword(NewPassword);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public int InvalidateCache(
        string TableName)
        {
            try
            {
            return company.InvalidateCache(TableName);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
