/*
 * Builds the name of the per-company semaphore that the stock counting sync jobs share.
 */
using CylaLia.BaseLayer.DI;

namespace CylaLia.WMS.AppEngine.Plugin.Utils
{
    public static class SemaphoreName
    {
        public static string GetSemaphoreName(Company company)
        {
            string name = string.Format("S_{0}_{1}_{2}", company.CompanyName, company.Server, company.CompanyDB);
            // Windows reads a backslash in a kernel object name as a namespace separator, so
            // backslashes become underscores; for example, company A on server srv\inst with
            // database DB gives S_A_srv_inst_DB.
            return name.Replace('\\', '_');
        }
    }
}
