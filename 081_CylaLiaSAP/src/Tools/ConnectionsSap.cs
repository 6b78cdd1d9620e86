/*
 * Wraps one SAPbobsCOM.Company COM object to authenticate users and list the servers and companies
 * registered with an SLD server. Every public method takes the same lock, empties the connection
 * fields through ClearCompany, fills in only the fields its overload receives, and then calls one
 * Company method. The list methods read the returned recordset row by row into a local List,
 * release the recordset, and return the list once the lock is released. Overloads that take a
 * server type first convert it to the SAPbobsCOM enum with Wrapper.ConvertEnum.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.Tools;
using CylaLia.BaseLayer.DI;
using CompanyInfo = CylaLia.BaseLayer.Tools.CompanyInfo;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP.Tools
{
    public class ConnectionsSap : ISapHelper
    {
        /// <summary>
        /// The single Company instance shared by all methods; it is created once and its connection
        /// properties are overwritten on every call, so it holds state between calls.
        /// </summary>
        private readonly SAPbobsCOM.Company company;
        /// <summary>
        /// Guards company so that one call's property assignments and the Company call that follows
        /// them cannot interleave with another thread's.
        /// </summary>
        private object _lock;

        public ConnectionsSap()
        {
            _lock = new object();
            company = new SAPbobsCOM.Company();
        }

        /// <summary>
        /// Resets SLDServer, UserName, Password, Server and CompanyDB to empty strings.
        /// DbServerType is not touched, so it keeps the value set by the last call that assigned
        /// it. It is called only while _lock is held.
        /// </summary>
        private void ClearCompany()
        {
            {
                company.SLDServer = string.Empty;
                company.UserName = string.Empty;
                company.Password = string.Empty;
                company.Server = string.Empty;
                company.CompanyDB = string.Empty;
            }
        }

        /// <summary>
        /// Throws unless the result is aturUsernamePasswordMatch. The exception message carries the
        /// result and Company's last error description. It does not return a code on success.
        /// </summary>
        public void AuthenticateUser(string sldServer, string server, string companyDB, string user, string password, BoDataServerTypes dbServerType)
        {
            lock (_lock)
            {
                // The conversion happens inside the lock here, so an exception from it is thrown
                // with the lock held and released by the lock statement.
                var singleServerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataServerTypes>(dbServerType);
                ClearCompany();
                company.SLDServer = sldServer;
                company.Server = server;
                company.CompanyDB = companyDB;
                company.UserName = user;
                company.Password = password;
                company.DbServerType = singleServerType;

                // The credentials are passed as arguments as well as set as properties just above.
                var result = company.AuthenticateUser(user, password);
                if (result != SAPbobsCOM.AuthenticateUserResultsEnum.aturUsernamePasswordMatch) throw new Exception($"{result} {result.ToString()} {company.GetLastErrorDescription()}");
            }
        }

        /// <summary>
        /// Same property setup as AuthenticateUser, but it returns the result converted to the
        /// program's own enum instead of throwing on a mismatch. [Log] is a PostSharp diagnostics
        /// aspect applied to this method.
        /// </summary>
        [Log]
        public AuthenticateUserResultsEnum AuthenticateUserSilent(string sldServer, string server, string companyDB, string user, string password, BoDataServerTypes dbServerType)
        {
            lock (_lock)
            {
                var singleServerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataServerTypes>(dbServerType);
                ClearCompany();
                company.SLDServer = sldServer;
                company.Server = server;
                company.CompanyDB = companyDB;
                company.UserName = user;
                company.Password = password;
                company.DbServerType = singleServerType;

                return Wrapper.Wrapper.ConvertEnum<AuthenticateUserResultsEnum>(company.AuthenticateUser(user, password));
            }
        }

        /// <summary>
        /// Sends SLD and credentials only. Server and CompanyDB are left empty, and DbServerType is
        /// whatever an earlier call set.
        /// </summary>
        public IEnumerable<string> GetRegisteredServersList(string sldServer, string user, string password)
        {
            var result = new List<string>();
            lock (_lock)
            {
                ClearCompany();
                company.SLDServer = sldServer;
                company.UserName = user;
                company.Password = password;
                // Each row's first field is added as one list entry, so an empty recordset yields
                // an empty list.
                var rs = company.GetRegisteredServersList();
                while (!rs.EoF)
                {
                    result.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }

                // The recordset is released only after the loop has read every row.
                Memory.ReleaseCOMObject(rs);
            }

            // Returned outside the lock; the list is local to this call and is not shared.
            return result;
        }

        /// <summary>
        /// Same as the credential overload above, but it also sets DbServerType, so the result does
        /// not depend on earlier calls.
        /// </summary>
        public IEnumerable<string> GetRegisteredServersList(string sldServer, string user, string password, BoDataServerTypes dbServerType)
        {
            var serverType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataServerTypes>(dbServerType);
            var result = new List<string>();
            lock (_lock)
            {
                ClearCompany();
                company.SLDServer = sldServer;
                company.UserName = user;
                company.Password = password;
                company.DbServerType = serverType;
                var rs = company.GetRegisteredServersList();
                while (!rs.EoF)
                {
                    result.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }

                Memory.ReleaseCOMObject(rs);
            }

            return result;
        }

        /// <summary>
        /// Only SLDServer is set. Because ClearCompany ran first, the query goes out with empty
        /// user, password and server.
        /// </summary>
        public IEnumerable<string> GetRegisteredServersList(string sldServer)
        {
            var result = new List<string>();
            lock (_lock)
            {
                ClearCompany();
                company.SLDServer = sldServer;
                var rs = company.GetRegisteredServersList();
                while (!rs.EoF)
                {
                    result.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }

                Memory.ReleaseCOMObject(rs);
            }

            return result;
        }

        /// <summary>
        /// Each recordset row becomes one CompanyInfo built from its first two fields in order.
        /// Server is left empty and only SLD, credentials and type are sent.
        /// </summary>
        public IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string user, string password, BoDataServerTypes dbServerType)
        {
            var result = new List<CompanyInfo>();
            var serverType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataServerTypes>(dbServerType);
            lock (_lock)
            {
                ClearCompany();
                company.SLDServer = sldServer;
                company.UserName = user;
                company.Password = password;
                company.DbServerType = serverType;

                var rs = company.GetCompanyList();
                while (!rs.EoF)
                {
                    var info = new CompanyInfo(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                    result.Add(info);
                    rs.MoveNext();
                }

                Memory.ReleaseCOMObject(rs);
            }

            return result;
        }


        /// <summary>
        /// Like the overload above, but it also sets Server. This is the only GetCompanyList
        /// overload that sends SLD, server, credentials and type together.
        /// </summary>
        public IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string server, string user, string password, BoDataServerTypes dbServerType)
        {
            var result = new List<CompanyInfo>();
            var serverType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataServerTypes>(dbServerType);
            lock (_lock)
            {
                ClearCompany();
                company.SLDServer = sldServer;
                company.UserName = user;
                company.Password = password;
                company.Server = server;
                company.DbServerType = serverType;

                var rs = company.GetCompanyList();
                while (!rs.EoF)
                {
                    var info = new CompanyInfo(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                    result.Add(info);
                    rs.MoveNext();
                }

                Memory.ReleaseCOMObject(rs);
            }

            return result;
        }

        /// <summary>
        /// Omits the server type. For example, if a previous AuthenticateUser set DbServerType,
        /// this call reuses that type, because ClearCompany does not reset it.
        /// </summary>
        public IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string server, string user, string password)
        {
            var result = new List<CompanyInfo>();
            lock (_lock)
            {
                ClearCompany();
                company.SLDServer = sldServer;
                company.UserName = user;
                company.Password = password;
                company.Server = server;

                var rs = company.GetCompanyList();
                while (!rs.EoF)
                {
                    var info = new CompanyInfo(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                    result.Add(info);
                    rs.MoveNext();
                }

                Memory.ReleaseCOMObject(rs);
            }

            return result;
        }

        /// <summary>
        /// Sends only SLD and server. User and Password are empty after ClearCompany, and
        /// DbServerType carries over from earlier calls.
        /// </summary>
        public IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string server)
        {
            var result = new List<CompanyInfo>();
            lock (_lock)
            {
                ClearCompany();
                company.SLDServer = sldServer;
                company.Server = server;

                var rs = company.GetCompanyList();
                while (!rs.EoF)
                {
                    var info = new CompanyInfo(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                    result.Add(info);
                    rs.MoveNext();
                }

                Memory.ReleaseCOMObject(rs);
            }

            return result;
        }

        /// <summary>
        /// Sends SLD, server and an explicit type but no credentials. The conversion runs before
        /// the lock, so a failing conversion throws without ever touching company.
        /// </summary>
        public IEnumerable<CompanyInfo> GetCompanyList(string sldServer, string server, BoDataServerTypes serverType)
        {
            var result = new List<CompanyInfo>();
            var singleServerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataServerTypes>(serverType);
            lock (_lock)
            {
                ClearCompany();
                company.SLDServer = sldServer;
                company.Server = server;
                company.DbServerType = singleServerType;

                var rs = company.GetCompanyList();
                while (!rs.EoF)
                {
                    var info = new CompanyInfo(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                    result.Add(info);
                    rs.MoveNext();
                }

                Memory.ReleaseCOMObject(rs);
            }

            return result;
        }
    }
}
