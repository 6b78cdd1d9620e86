/*
 * Query contract that returns business partner priorities and addresses as CTRecordset results,
 * with a token as the first argument of each call.
 */
using CylaLia.Core.DI.Database;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.BusinessPartners
{
    public interface IBusinessPartnersQueries
    {
        /// <summary>
        /// Takes a list of partner codes, unlike the other methods, which take a single code.
        /// </summary>
        CTRecordset GetDefaultPrioritiesForBPs(string Token, List<string> bpCodes);

        CTRecordset GetBusinessPartnerAddresses(string Token, string bpCode);

        CTRecordset GetBusinessPartnerShipToAddresses(string Token, string bpCode);

        CTRecordset GetBusinessPartnerBillToAddresses(string Token, string bpCode);

        /// <summary>
        /// Narrows the addresses to the given address type codes.
        /// </summary>
        CTRecordset GetBusinessPartnerAddressesForAddressTypes(string Token, string bpCode, List<string> AddressTypes);
    }
}
