using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ValueMappingCommunicationData : IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        int ThirdPartySystemId { get; set; }
        int ObjectID { get; set; }
        VMCommunicationTypeEnum CommunicationType { get; set; }
        DateTime StartDate { get; set; }
        /// <summary>
        /// Start and end are each split into a DateTime date and a separate int time, so both parts
        /// must be set for one moment.
        /// </summary>
        int StartTime { get; set; }
        DateTime EndDate { get; set; }
        int EndTime { get; set; }
        string Message { get; set; }
        VMCommunicationStatusEnum Status { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
