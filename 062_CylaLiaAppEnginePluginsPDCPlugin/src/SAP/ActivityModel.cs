/*
 * Flat record for one activity: user and employee ids, int act, type and subject codes, details
 * and remarks text, links to a mor document and its operation and resource lines, a tile code, and
 * a start and end time. docEntry is a string, while the mor document fields are ints.
 */
using System;
using System.Linq;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.SAP
{
    /// <summary>
    /// Model of the Activity to retrieve data from SBO
    /// </summary>
    public class ActivityModel
    {
        public int userID { get; set; }
        public int employeeID { get; set; }
        public int act { get; set; }
        public int actType { get; set; }
        public int subject { get; set; }
        public string details { get; set; }
        public string remarks { get; set; }
        public string docEntry { get; set; }
        public int morDocEntry { get; set; }
        public int morDocNum { get; set; }
        public string operationCode { get; set; }
        public string resourceCode { get; set; }
        public int operationLineNum { get; set; }
        public int resourceLineNum { get; set; }
        public string tileCode { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
    }
}
