/*
 * Plain holder for a company's name, CompanyNIP and version strings.
 */
using System;

namespace CylaLia.License.Data.Models.Premium
{
    public class PremiumCompany
    {
        public String CompanyName { get; set; }
        public String CompanyNIP { get; set; }
        public String CompanyVersion { get; set; }
    }
}
