/*
 * Describes one electronic-communication action, covering its protocol, type, status, message,
 * source document, batch position, reporting period and generation type.
 * ElectronicCommunicationActionsService adds, reads, updates and deletes these objects and lists
 * their logs. ActionID, IsRemoved and IsCanceled can only be read, and user fields come through
 * Fields.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EcmAction : IDisposable, IBaseSap {
        int ActionID { get; }
        string Protocol { get; set; }
        /// <summary>
        /// Type, Status and GenerationType use enums whose lowest member is 1, so a value of 0
        /// matches no named member.
        /// </summary>
        EcmActionTypeEnum Type { get; set; }
        string Description { get; set; }
        EcmActionStatusEnum Status { get; set; }
        string Message { get; set; }
        int Environment { get; set; }
        int BusinessPlace { get; set; }
        int Submits { get; set; }
        string ObjectID { get; set; }
        string ReportID { get; set; }
        string SourceType { get; set; }
        int SourceObject { get; set; }
        string AssignedID { get; set; }
        string DocumentBatch { get; set; }
        int DocumentBatchLine { get; set; }
        /// <summary>
        /// PeriodType sits next to PeriodNumber, PeriodYear and the PeriodDateFrom to PeriodDateTo
        /// range, and each of these is set on its own.
        /// </summary>
        EcmActionPeriodTypeEnum PeriodType { get; set; }
        int PeriodNumber { get; set; }
        int PeriodYear { get; set; }
        DateTime PeriodDateFrom { get; set; }
        DateTime PeriodDateTo { get; set; }
        BoYesNoEnum IsRemoved { get; }
        BoYesNoEnum IsCanceled { get; }
        /// <summary>
        /// This is typed as Fields, unlike the UserFields type used by the other objects in this
        /// namespace.
        /// </summary>
        Fields UserFields { get; }
        EcmActionGenerationTypeEnum GenerationType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
