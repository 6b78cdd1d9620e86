using System.Net.Http;
using System.Web.Http;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    /// <summary>
    /// The files of the Download folder beside the plug-in (DownloadService, registered in PluginRegistry).
    /// </summary>
    public interface IDownloadService
    {
        DownloadModel GetDownloadFiles();
        IHttpActionResult DownloadFile(string fileName, HttpRequestMessage request);
    }
}
