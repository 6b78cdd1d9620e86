/*
 * Holds the result of listing the download folder: each file's name and link, plus error codes.
 * The constructor starts both lists empty, so callers can add to them without null checks.
 */
using System.Collections.Generic;
using System.Web;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models
{
    public class DownloadModel
    {
        public List<FilesProporties> Files { get; set; }
        public List<string> ErrorList { get; set; }

        public DownloadModel()
        {
            Files = new List<FilesProporties>();
            ErrorList = new List<string>();
        }

        public class FilesProporties
        {
            public string FileName { get; set; }
            public string DownloadLink { get; set; }
        }
    }
}
