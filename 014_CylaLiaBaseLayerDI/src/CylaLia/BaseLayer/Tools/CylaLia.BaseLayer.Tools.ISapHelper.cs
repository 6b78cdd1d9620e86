/*
 * Declares helpers for checking a user's login and listing registered servers and companies. The
 * listing methods come in overloads that differ only in whether they take credentials, a database
 * server type, or both.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;

namespace CylaLia.BaseLayer.Tools
{
    public interface ISapHelper
    {
        void AuthenticateUser(string sldServer, string server, string companyDB, string user, string password, BoDataServerTypes dbServerType);
        /// <summary>
        /// Unlike AuthenticateUser, which returns nothing, this gives the outcome back as an enum
        /// value.
        /// </summary>
        AuthenticateUserResultsEnum AuthenticateUserSilent(string sldServer, string server, string companyDB, string user, string password, BoDataServerTypes dbServerType);
        IEnumerable<string> GetRegisteredServersList(string sldServer, string user, string password);
        IEnumerable<string> GetRegisteredServersList(string sldServer, string user, string password, BoDataServerTypes dbServerType);
        /// <summary>
        /// Takes only the first address, with no credentials or server type.
        /// </summary>
        IEnumerable<string> GetRegisteredServersList(string sldServer);
        IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string server, string user, string password, BoDataServerTypes dbServerType);

        IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string server, string user, string password);

        /// <summary>
        /// Takes only the two addresses, with no credentials or server type.
        /// </summary>
        IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string server);

        IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string server, BoDataServerTypes serverType);
    }
}
