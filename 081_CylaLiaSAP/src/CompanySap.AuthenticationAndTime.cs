/*
 * Forwards authentication, registered-server, new-object-type and company or database time calls
 * to the underlying company object, wrapping or converting results into this layer's types.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class CompanySap : BaseCOMBridge, CylaLia.BaseLayer.DI.Company
    {
        public Recordset GetRegisteredServersList()
        {
            var recordset = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recordset>(company.GetRegisteredServersList(), this);
            // Registers the wrapper in disposables along with a delegate that repeats the same
            // company call and the method name.
            disposables.Add(new DisposeDecriptor() { BaseObject = recordset, GetOriginSAPValueMethod = () => company.GetRegisteredServersList(), NameMethod = "GetRegisteredServersList" });
            Execute(OriginalSapObject, "GetRegisteredServersList");

            return recordset;
        }
        public AuthenticateUserResultsEnum AuthenticateUser(string bstrUserName, string bstrPassword)
        {
            // The SAP enum result is converted into this layer's AuthenticateUserResultsEnum, not
            // returned as is.
            return Wrapper.Wrapper.ConvertEnum<AuthenticateUserResultsEnum>(company.AuthenticateUser(bstrUserName, bstrPassword));
        }



        public string GetNewObjectType()
        {
            return company.GetNewObjectType();
        }

        public string GetCompanyTime()
        {
            return company.GetCompanyTime();
        }

        public DateTime GetCompanyDate()
        {
            return company.GetCompanyDate();
        }

        public string GetDBServerTime()
        {
            return company.GetDBServerTime();
        }
    }
}
