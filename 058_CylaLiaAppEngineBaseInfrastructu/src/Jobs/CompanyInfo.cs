/*
 * Plain data holder for a company's SLDServer, Server, CompanyDB and CompanyId, all settable
 * strings with no checks.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Jobs
{
    public class CompanyInfo
    {
        public string SLDServer { get; set; }
        public string Server { get; set; }
        public string CompanyDB { get; set; }
        public string CompanyId { get; set; }
    }
}
