/*
 * Declares the key record for an approval request: Code is settable, while Remarks and Status are
 * read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface ApprovalRequestParams : IDisposable, IBaseSap
    {

        int Code { get; set; }

        string Remarks { get; }

        BoApprovalRequestStatusEnum Status { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
