/*
 * Builds and runs business partner lookups against the database. Each query method loads its
 * command text by key from the query resources, binds parameters, then executes under the caller's
 * token and returns the CTRecordset. List arguments are merged into one parameter value by
 * QueryManager.GenerateSqlInStatment instead of one parameter per item. The three address methods
 * differ only in the type codes they pass to GetBusinessPartnerAddressesForAddressTypes.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.BusinessPartners;

namespace CylaLia.ProcessForce.API.Queries.BusinessPartners
{
    public class BusinessPartnersQueries: IBusinessPartnersQueries
    {
        public CTRecordset GetDefaultPrioritiesForBPs(string Token, List<string> bpCodes)
        {
            CTRecordset result;
            QueryManager query = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDefaultPrioritiesForBPs")
            };
            // The whole code list becomes a single parameter, so the resource text must expect the
            // format GenerateSqlInStatment produces.
            query.AddParameter("CardCodes", QueryManager.GenerateSqlInStatment(bpCodes));
            result = query.Execute(Token);
            return result;
        }

        public CTRecordset GetBusinessPartnerAddresses(string Token, string bpCode)
        {

            // Combining the codes "S" and "B", which the next two methods use singly, returns both
            // kinds of address in one query.
            return GetBusinessPartnerAddressesForAddressTypes(Token: Token, bpCode: bpCode, AddressTypes: new List<string> { "S", "B" });
        }
        public CTRecordset GetBusinessPartnerShipToAddresses(string Token, string bpCode)
        {

            return GetBusinessPartnerAddressesForAddressTypes(Token: Token, bpCode: bpCode, AddressTypes: new List<string> { "S" });
        }
        public CTRecordset GetBusinessPartnerBillToAddresses(string Token, string bpCode)
        {

            return GetBusinessPartnerAddressesForAddressTypes(Token: Token, bpCode: bpCode, AddressTypes: new List<string> { "B" });
        }
        public CTRecordset GetBusinessPartnerAddressesForAddressTypes(string Token, string bpCode, List<string> AddressTypes)
        {
            CTRecordset result;
            QueryManager query = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetBusinessPartnerAddressesForAddressTypes")
            };
            query.AddParameter("CardCode", bpCode);
            query.AddParameter("AddressTypes", QueryManager.GenerateSqlInStatment(AddressTypes));
            result = query.Execute(Token);
            return result;
        }
    }
}
