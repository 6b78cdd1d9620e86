/*
 * Routes SAP login checks and server and company lookups through a single static entry point,
 * forwarding every call to an ISapHelper implementation supplied at runtime. SetImplementations
 * must run before any other method, because each method first checks the stored implementation and
 * throws if it is null. Parameters and results pass through unchanged, so the behaviour depends
 * entirely on the registered implementation. Overloads differ only in which credentials and server
 * type they pass along.
 */
using System;
using System.Collections.Generic;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.Tools
{
    public class SapHelper
    {
        /// <summary>
        /// Static, so one implementation serves every caller in the process; it stays null until
        /// SetImplementations assigns it.
        /// </summary>
        private static ISapHelper implementationHelper;

        /// <summary>
        /// Overwrites any earlier implementation without a check, and passing null returns the
        /// facade to its uninitialized state, so later calls throw again.
        /// </summary>
        public static void SetImplementations(ISapHelper impHelper) { implementationHelper = impHelper; }

        public static void AuthenticateUser(String sldServer, String server, String companyDB, String user,
                                            String password, CylaLia.BaseLayer.DI.BoDataServerTypes dbServerType)
        {
            // Every method repeats this guard, so a call made before SetImplementations fails with
            // a plain Exception carrying this message rather than a NullReferenceException.
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            implementationHelper.AuthenticateUser(sldServer, server, companyDB, user, password, dbServerType);
        }

        /// <summary>
        /// Unlike AuthenticateUser, which returns nothing, this passes the implementation's result
        /// enum back to the caller unchanged.
        /// </summary>
        public static CylaLia.BaseLayer.DI.AuthenticateUserResultsEnum
            AuthenticateUserSilent(String sldServer, String server, String companyDB, String user, String password,
                                   CylaLia.BaseLayer.DI.BoDataServerTypes dbServerType)
        {
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            return implementationHelper.AuthenticateUserSilent(sldServer, server, companyDB, user, password,
                                                               dbServerType);
        }

        /// <summary>
        /// The three overloads each forward their arguments to the matching overload of the
        /// implementation, which decides what the missing credentials or server type mean.
        /// </summary>
        public static IEnumerable<string> GetRegisteredServersList(String sldServer, string user, string password)
        {
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            return implementationHelper.GetRegisteredServersList(sldServer, user, password);
        }

        public static IEnumerable<string> GetRegisteredServersList(String sldServer, string user, string password,
                                                                   CylaLia.BaseLayer.DI.BoDataServerTypes dbServerType)
        {
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            return implementationHelper.GetRegisteredServersList(sldServer, user, password, dbServerType);
        }

        public static IEnumerable<string> GetRegisteredServersList(String sldServer)
        {
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            return implementationHelper.GetRegisteredServersList(sldServer);
        }

        /// <summary>
        /// The sequence is returned as the implementation produced it, without being copied or
        /// checked for null.
        /// </summary>
        public static IEnumerable<CompanyInfo> GetCompanyList(String sldServer, string server, string user, string password,
                                                              CylaLia.BaseLayer.DI.BoDataServerTypes dbServerType)
        {
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            return implementationHelper.GetCompanyList(sldServer, server, user, password, dbServerType);
        }

        public static IEnumerable<CompanyInfo> GetCompanyList(String sldServer, string server, string user, string password)
        {
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            return implementationHelper.GetCompanyList(sldServer, server, user, password);
        }

        public static IEnumerable<CompanyInfo> GetCompanyList(String sldServer, string server)
        {
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            return implementationHelper.GetCompanyList(sldServer, server);
        }

        /// <summary>
        /// The argument is named serverType here but goes to the same position as dbServerType in
        /// the other overloads.
        /// </summary>
        public static IEnumerable<CompanyInfo> GetCompanyList(String sldServer, string server,
                                                              CylaLia.BaseLayer.DI.BoDataServerTypes serverType)
        {
            if (implementationHelper == null)
                throw new Exception("Proxy not initialized exception");

            return implementationHelper.GetCompanyList(sldServer, server, serverType);
        }
    }
}
