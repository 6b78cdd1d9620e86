/*
 * Plain data holder for a form's identifiers, route prefix, caption, URL, namespace and flags,
 * plus FatherUID, Position and Type values; it has only auto-properties, so it performs no
 * validation or logic.
 */
namespace CylaLia.AppEngine.Integration.SAP.Models
{
    public class SapForm
    {
        public string UniqueID { get; set; }
        public string RoutePrefix { get; set; }
        public string Caption { get; set; }
        public bool Active { get; set; }
        public string Url { get; set; }
        public string Namespace { get; set; }

        public bool FormMode { get; set; }
        public bool AddToMenu { get; set; }
        public string FatherUID { get; set; }
        public int Position { get; set; }
        public string Type { get; set; }
    }
}
