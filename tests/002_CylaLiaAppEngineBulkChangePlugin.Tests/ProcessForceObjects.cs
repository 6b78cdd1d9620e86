using System;
using CylaLia.ProcessForce.API.Tests;
using SAPbobsCOM;

namespace CylaLia.AppEngine.BulkChangePlugin.Tests
{
    /// <summary>
    /// Installs into the test's company, through the DI API's metadata objects as an add-on installer does, what
    /// ProcessForce's install would leave there and the plug-in works on (088's tests' PfObjects and PfDatabase): the
    /// item details and revisions, the bill of materials with its log, the manufacturing order and its relations,
    /// ProcessForce's settings, the SAP columns and tables ProcessForce reads and its procedures (the loop check
    /// CT_PF_BOM_IsFather of a bill of materials' update).
    /// </summary>
    internal static class ProcessForceObjects
    {
        public static void Install(string server, string companyDB, string userName, string password, PfDatabase.Sql sql)
        {
            var company = new Company { Server = server, CompanyDB = companyDB, UserName = userName, Password = password, DbServerType = BoDataServerTypes.dst_HANADB };
            if (company.Connect() != 0)
                throw new InvalidOperationException(company.GetLastErrorDescription());
            try
            {
                PfObjects.Install(company);
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.ManufacturingRelations.ManufacturingRelations");
                // the time entries a manufacturing order's update checks for open ones on its resource lines
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.TimeTempRegEntry.TimeTempRegEntry");
                PfDatabase.SapColumns(sql);
                PfDatabase.Procedures(sql);
            }
            finally
            {
                company.Disconnect();
            }
        }
    }
}
