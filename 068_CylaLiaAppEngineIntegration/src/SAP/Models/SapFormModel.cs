/*
 * Flat settings record for a form: its identity, route and URL, caption, activity and mode flags,
 * and menu placement through FatherUID, Position and Type.
 */
namespace CylaLia.AppEngine.Integration.SAP.Models
{
    public class SapFormModel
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
