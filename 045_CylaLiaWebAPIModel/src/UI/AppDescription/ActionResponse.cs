using CylaLia.WebAPI.Model.Enums;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// The server's answer to a remote action: a status, an optional message to show, and content
    /// of the given type (e.g. a BusinessItem as JSON).
    /// </summary>
    public class ActionResponse
    {
        public ActionStatus Status { get; set; }
        public string Message { get; set; }
        public bool ShowMessage { get; set; }
        public bool RefreshUI { get; set; }
        public ContentType ContentType { get; set; }
        public object Content { get; set; }
    }
}
