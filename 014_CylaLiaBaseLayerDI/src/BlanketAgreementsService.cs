/*
 * Declares blanket agreement operations keyed by BlanketAgreementParams. Add returns the key; Get,
 * Cancel and GetRelatedDocuments each take one; Update takes the full agreement.
 * GetBlanketAgreementList takes no filter, and the service offers cancel but no delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// No values are explicit, so basBlanketAgreement is 0 and basBlanketAgreementParams is 4.
    /// </summary>
    public enum BlanketAgreementsServiceDataInterfaces
    {
        basBlanketAgreement,
        basBlanketAgreementsDocuments,
        basBlanketAgreementsDocument,
        basBlanketAgreementsParams,
        basBlanketAgreementParams
    }

    [SAP]
    public interface BlanketAgreementsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(BlanketAgreementsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        BlanketAgreementParams AddBlanketAgreement(BlanketAgreement pIBlanketAgreement);

        void UpdateBlanketAgreement(BlanketAgreement pIBlanketAgreement);

        /**
         * Gets specified Blanket Agreemment object
        */
        BlanketAgreement GetBlanketAgreement(BlanketAgreementParams pIBlanketAgreementParams);

        BlanketAgreementsParams GetBlanketAgreementList();

        void CancelBlanketAgreement(BlanketAgreementParams pIBlanketAgreementParams);

        BlanketAgreementsDocuments GetRelatedDocuments(BlanketAgreementParams pIBlanketAgreementParams);
    }
}
