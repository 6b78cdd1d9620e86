/*
 * Identifies a bulk change by its Code string alone and holds no other data.
 */
namespace CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange
{
    public class BulkChange
    {
        public string Code { get; set; }
    }
}
