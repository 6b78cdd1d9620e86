/*
 * Copies connection credentials field by field between an ICredentials and a Company, or from one
 * ICredentials to another, overwriting the target's values in place. Each Populate overload writes
 * only the fields it lists, so any other target field keeps its previous value.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;

namespace CylaLia.Core2.Tools
{
    public static class CredentialsExtensions
    {
        public static void Populate(this ICredentials input, Company company)
        {
            company.UserName = input.UserName;
            company.Password = input.Password;
            // The Company exposes a single licence server, and it is paired with
            // SAP_LicenceServer. CT_LicenceServer has no Company counterpart.
            company.LicenseServer = input.SAP_LicenceServer;
            company.SLDServer = input.SLDServer;
            company.Server = input.Server;
            company.CompanyDB = input.CompanyDB;
            company.DbServerType = input.ServerType;
            company.language = input.Language;
        }

        public static void Populate(this ICredentials input, ICredentials output)
        {
            output.UserName = input.UserName;
            output.Password = input.Password;
            // Only this ICredentials-to-ICredentials overload carries CT_LicenceServer. A round
            // trip through Company leaves the target's CT_LicenceServer unchanged.
            output.CT_LicenceServer = input.CT_LicenceServer;
            output.SAP_LicenceServer = input.SAP_LicenceServer;
            output.SLDServer = input.SLDServer;
            output.Server = input.Server;
            output.CompanyDB = input.CompanyDB;
            output.ServerType = input.ServerType;
            output.Language = input.Language;
        }

        public static void Populate(this Company input, ICredentials output)
        {
            output.UserName = input.UserName;
            output.Password = input.Password;
            output.SAP_LicenceServer = input.LicenseServer;
            output.SLDServer = input.SLDServer;
            output.Server = input.Server;
            output.CompanyDB = input.CompanyDB;
            output.ServerType = input.DbServerType;
            output.Language = input.language;
        }
    }
}
