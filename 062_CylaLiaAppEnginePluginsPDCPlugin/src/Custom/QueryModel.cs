/*
 * Wraps a single query string so it can be passed as one object.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class QueryModel
    {
        public string Query { get; set; }
    }
}
