/*
 * Forwards the error, transaction and company-list calls of the DI Company interface to the
 * wrapped SAP `company` object. Every method makes the SAP call first and then passes its own name
 * to Execute with OriginalSapObject, so Execute runs only after that call returns without
 * throwing. Exceptions are rethrown unchanged. GetCompanyList also wraps the returned recordset
 * and registers it in the shared disposables list.
 */
using CylaLia.BaseLayer.DI;

using SAPbobsCOM;
using System;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class CompanySap : BaseCOMBridge, CylaLia.BaseLayer.DI.Company
    {
        public void GetLastError(out int errCode,out string errMsg)
        {
            try
            {
                company.GetLastError(out errCode, out errMsg);
                Execute(OriginalSapObject, "GetLastError");
            }
            catch (Exception e)
            {
                throw;
            }
        }
        public void StartTransaction()
        {
            try
            {
                company.StartTransaction();
                Execute(OriginalSapObject, "StartTransaction");
            }
            catch (Exception e)
            {
                throw;
            }
        }
        public void EndTransaction(CylaLia.BaseLayer.DI.BoWfTransOpt endType)
        {
            try
            {
                // The DI-layer enum is converted to the SAPbobsCOM enum first, because
                // company.EndTransaction takes only the SAP type.
                SAPbobsCOM.BoWfTransOpt endType1 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoWfTransOpt>(endType);
                company.EndTransaction(endType1);
                Execute(OriginalSapObject, "EndTransaction");
            }
            catch (Exception e)
            {
                throw;
            }
        }
        public void GetNewObjectCode(out string ObjectCode)
        {
            try
            {
                company.GetNewObjectCode(out ObjectCode);
                Execute(OriginalSapObject, "GetNewObjectCode");
            }
            catch (Exception e)
            {
                throw;
            }
        }
        public CylaLia.BaseLayer.DI.Recordset GetCompanyList()
        {
            try
            {
                dynamic returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(company.GetCompanyList(), this);
                // The descriptor's delegate calls company.GetCompanyList() again instead of
                // reusing the first result, so whatever invokes it gets a new SAP recordset.
                disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => company.GetCompanyList(), NameMethod = "GetCompanyList" });
                Execute(OriginalSapObject, "GetCompanyList");
                return returnValue;
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
