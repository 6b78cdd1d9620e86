/*
 * Holds a company's database name paired with its display name.
 */
namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    public struct CompanyStr
    {
        public string CompanyDB { get; set; }
        public string CompanyName { get; set; }
    }
}
