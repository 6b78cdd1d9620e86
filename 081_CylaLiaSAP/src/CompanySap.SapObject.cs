/*
 * Forwards requests for the database server date, company list, company service and registered
 * server list to a wrapped COM company object held in the company field. The base bridge reads,
 * replaces and releases that object through the override methods.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using NLog;
using System;




namespace CylaLia.SAP
{
    partial class CompanySap : BaseCOMBridge, CylaLia.BaseLayer.DI.Company
    {
        static CompanySap()
        {
            // Runs once before the type is first used, so every instance shares the logger named
            // Connection.
            _connectionLog = LogManager.GetLogger("Connection");
        }

        #region MethodBaseLayer

        public DateTime GetDBServerDate()
        {
            return company.GetDBServerDate();
        }


        public object GetCompany()
        {
            return company;
        }



        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after release leaves the bridge holding no released COM
            // object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return company;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            company = (dynamic)newObject;
        }

        #endregion

        private object GetCompanyList2()
        {
            return company.GetCompanyList();
        }

        private object GetCompanyService2()
        {
            return company.GetCompanyService();
        }

        private object GetRegisteredServersList2()
        {
            return company.GetRegisteredServersList();
        }
    }
}
