/*
 * Keeps a process-wide registry of SAPbobsCOM DI connections keyed by token. Callers can create
 * and register a connection, look up its Company by token or the token by Company, and disconnect
 * it. Every access to the shared static dictionary goes through the single static lock.
 * CreateConnection builds a connection from credentials and registers it through AddConnection.
 * Disconnect removes the entry before releasing its COM Company object.
 */
using CylaLia.BaseLayer;
using CylaLia.Core.Connection;
using NLog;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core.Connection.Factory
{
    /// <summary>
    /// The PostSharp attribute covers public members only, so internal GetTokenByCompany carries
    /// its own Log attribute.
    /// </summary>
    [Log("extreeme", AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    public class DIConnectionFactory : AbstractDIConnectionFactory
    {
        public static NLog.Logger _log = NLog.LogManager.GetLogger("Connection");
        /// <summary>
        /// Shared by all factory instances. Members of this factory take _lock around every access
        /// to the dictionary.
        /// </summary>
        public static Dictionary<string, IDIConnection> Connections = new Dictionary<string, IDIConnection>();
        private static object _lock = new object();

        public Company GetCompany(string Token)
        {
            //get + return Company
            try
            {
                Company company;
                lock (_lock)
                {
                    // An unknown token is never added here; the caller gets
                    // ConnectionNotFoundInConnectionsScopeException instead.
                    if (Connections.ContainsKey(Token))
                    {
                        company = Connections[Token].GetCompany();
                    }
                    else
                    {
                        throw new ConnectionNotFoundInConnectionsScopeException($"Connection not found in Connections scope Token: {Token}");
                    }
                }
                return company;
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        public static void AddConnection(IDIConnection connection)
        {
            try
            {
                lock (_lock)
                {
                    _log.Debug($"Cylalia.Core.DIConnectionFactory.AddConnection({connection.Token}");
                    // Dictionary.Add throws ArgumentException for a token that is already present,
                    // so each token can be registered once until it is removed.
                    Connections.Add(connection.Token, connection);
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        public override IDIConnection CreateConnection(Credentials credentials)
        {
            try
            {
                _log.Debug($"Cylalia.Core.DIConnectionFactory.CreateConnection({credentials.GetSapUserName()})");
                var connection = DIConnection.GetInstance(credentials);
                AddConnection(connection);
                return connection;
            }
            catch (Exception e)
            {
                // Any failure, including a duplicate token from AddConnection, reaches the caller
                // as NoDIConnectionException with the original exception as its inner exception.
                throw new NoDIConnectionException(e.Message, e);
            }
        }
        public void CreateBasedOnExistingConnection(object Connection, Credentials _credentials, string token)
        {
            _log.Debug($"Cylalia.Core.DIConnectionFactory.CreateBasedOnExistingConnection({token}");
            IDIConnection connection = CylaLia.Core.Connection.DIConnection.GetInstance();
            // The dynamic cast defers overload selection to the runtime type of the passed
            // connection object.
            connection.CreateBasedOnExistingConnection((dynamic)Connection, _credentials, token);
            // The connection is stored through ConnectionHolder here rather than added to the
            // Connections dictionary.
            ConnectionHolder.SetConnection(token, connection);
        }

        public override void Disconnect(string Token)
        {
            _log.Debug($"DIConnectionfactory.Disconnect({Token})");
            try
            {
                lock (_lock)
                {
                    // An unknown token is ignored, so disconnecting twice does nothing the second
                    // time.
                    if (Connections.ContainsKey(Token))
                    {
                        var connection = Connections[Token];
                        // Remove takes _lock again, which works because a C# lock can be
                        // re-entered by the thread that holds it. Removing the entry before the
                        // release means no later lookup can return the released Company.
                        this.Remove(Token);

                        DI.Tools.Memory.ReleaseComObject(connection.GetCompany());
                        _log.Debug($"DIConnectionfactory.Connections Release Company Object({Token})");

                        connection = null;
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public void Remove(string Token)
        {
            try
            {
                lock (_lock)
                {
                    _log.Debug($"DIConnectionfactory.Connections.Remove({Token})");
                    // Dictionary.Remove returns false for a missing key instead of throwing.
                    Connections.Remove(Token);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        [Log("detailed")]
        internal string GetTokenByCompany(Company company)
        {
            try
            {
                string token;
                lock (_lock)
                {
                    // For these Company interface references, == compares object identity. If
                    // several tokens map to the same Company, FirstOrDefault below returns
                    // whichever entry the dictionary enumerates first.
                    var exists = Connections.Any(p => p.Value.GetCompany() == company);
                    if (!exists)
                        throw new ConnectionNotFoundInConnectionsScopeException();

                    var kv = Connections.FirstOrDefault(p => p.Value.GetCompany() == company);
                    token = kv.Key;
                }

                return token;
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
