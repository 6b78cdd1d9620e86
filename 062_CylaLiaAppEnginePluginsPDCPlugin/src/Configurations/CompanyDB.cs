/*
 * Holds one company database entry with its schema name, company id and name, and a server
 * description.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations
{
    public class CompanyDB
    {
        public string SchemaName { get; set; }
        public string CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string ServerDescription { get; set; }
    }
}
