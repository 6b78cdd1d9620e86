/*
 * Declares a read-only approval request: every data property has only a getter, and the From XML
 * methods are the only members that take input.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface ApprovalRequest : IDisposable, IBaseSap
    {

        int Code { get; }

        string ObjectType { get; }

        string IsDraft { get; }

        int ObjectEntry { get; }

        /// <summary>
        /// Status uses BoApprovalRequestStatusEnum, while the lines and decisions below use
        /// BoApprovalRequestDecisionEnum.
        /// </summary>
        BoApprovalRequestStatusEnum Status { get; }

        string Remarks { get; }

        int CurrentStage { get; }

        int OriginatorID { get; }

        ApprovalRequestLines ApprovalRequestLines { get; }

        ApprovalRequestDecisions ApprovalRequestDecisions { get; }

        DateTime CreationDate { get; }

        DateTime CreationTime { get; }

        int ApprovalTemplatesID { get; }

        int DraftEntry { get; }

        string DraftType { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
