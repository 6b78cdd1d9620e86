/*
 * Describes one log entry of an action, with its type, message, data, date and export format.
 * ActionID can be set, while LogID can only be read. AddEcmActionLog takes this object and returns
 * one.
 */
using System;
namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EcmActionLog : IDisposable, IBaseSap {
        int ActionID { get; set; }
        int LogID { get; }
        EcmActionLogTypeEnum Type { get; set; }
        string Message { get; set; }
        string Data { get; set; }
        /// <summary>
        /// The date is a DateTime and the time is kept apart as an int in LogTime.
        /// </summary>
        DateTime LogDate { get; set; }
        int LogTime { get; set; }
        int ExportFormat { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
