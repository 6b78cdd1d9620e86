/*
 * Copies connection credentials field by field between ICredentials objects and a Company object,
 * using three Populate overloads. Each overload writes into its second argument and returns
 * nothing, so the target must already exist.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP.Tools
{
    public static class CredentialsExtensions
    {
        [Log]
        public static void Populate(this ICredentials input, Company company)
        {
            company.UserName = input.UserName;
            company.Password = input.Password;
            // Company has a single licence server field, and it is filled from SAP_LicenceServer;
            // CT_LicenceServer is not carried over.
            company.LicenseServer = input.SAP_LicenceServer;
            company.SLDServer = input.SLDServer;
            company.Server = input.Server;
            company.CompanyDB = input.CompanyDB;
            company.DbServerType = input.ServerType;
            company.language = input.Language;
        }

        [Log]
        public static void Populate(this ICredentials input, ICredentials output)
        {
            output.UserName = input.UserName;
            output.Password = input.Password;
            // Only this overload copies CT_LicenceServer, because both sides are ICredentials.
            output.CT_LicenceServer = input.CT_LicenceServer;
            output.SAP_LicenceServer = input.SAP_LicenceServer;
            output.SLDServer = input.SLDServer;
            output.Server = input.Server;
            output.CompanyDB = input.CompanyDB;
            output.ServerType = input.ServerType;
            output.Language = input.Language;
        }


        /// <summary>
        /// This reverses the first overload, and output.CT_LicenceServer keeps whatever value it
        /// already held.
        /// </summary>
        [Log]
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
