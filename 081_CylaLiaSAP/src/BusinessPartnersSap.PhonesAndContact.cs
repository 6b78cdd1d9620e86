/*
 * Passes each read and write of the business partner's phone, fax, contact, notes and
 * payment-terms values straight through to the businesspartners member, so this part keeps no
 * values of its own and adds no checks.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BaseLayer.DI.BusinessPartners
    {
        public string Phone1 { get => businesspartners.Phone1; set => businesspartners.Phone1 = value; }
        public string Phone2 { get => businesspartners.Phone2; set => businesspartners.Phone2 = value; }
        public string Fax { get => businesspartners.Fax; set => businesspartners.Fax = value; }
        public string ContactPerson { get => businesspartners.ContactPerson; set => businesspartners.ContactPerson = value; }
        public string Notes { get => businesspartners.Notes; set => businesspartners.Notes = value; }
        /// <summary>
        /// Unlike the string fields above, this is an integer group code, forwarded unchanged in
        /// both directions.
        /// </summary>
        public int PayTermsGrpCode { get => businesspartners.PayTermsGrpCode; set => businesspartners.PayTermsGrpCode = value; }
    }
}
