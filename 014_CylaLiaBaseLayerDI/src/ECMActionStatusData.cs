/*
 * Carries an action's status, report ID, received date and message.
 * ElectronicCommunicationActionService.GetAction returns it and UpdateAction takes it. AbsEntry
 * can only be read here.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ECMActionStatusData : IDisposable, IBaseSap {
        int AbsEntry { get; }
        /// <summary>
        /// This is typed as EcmActionStatusEnum, whose lowest member is 1.
        /// </summary>
        EcmActionStatusEnum ActStatus { get; set; }
        string ReportID { get; set; }
        DateTime ReceivDate { get; set; }
        string ActMessage { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
