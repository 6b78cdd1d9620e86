/*
 * Declares one read-only approval line for a stage and user, with a decision status, remarks, and
 * separate DateTime update and creation pairs.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface ApprovalRequestLine : IDisposable, IBaseSap
    {

        int StageCode { get; }

        int UserID { get; }

        BoApprovalRequestDecisionEnum Status { get; }

        string Remarks { get; }

        /// <summary>
        /// UpdateDate and UpdateTime are separate DateTime properties, like the creation pair, so a
        /// caller needs both to get one full moment.
        /// </summary>
        DateTime UpdateDate { get; }

        DateTime UpdateTime { get; }

        DateTime CreationDate { get; }

        DateTime CreationTime { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
