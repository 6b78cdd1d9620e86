/*
 * Declares one decision entry with a settable approver name, password, status and remarks; its
 * Status shares BoApprovalRequestDecisionEnum with ApprovalRequestLine.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface ApprovalRequestDecision : IDisposable, IBaseSap
    {

        string ApproverUserName { get; set; }

        string ApproverPassword { get; set; }

        BoApprovalRequestDecisionEnum Status { get; set; }

        string Remarks { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
