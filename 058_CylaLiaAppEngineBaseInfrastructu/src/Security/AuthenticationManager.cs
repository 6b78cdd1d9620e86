using System;
using System.Collections.Concurrent;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.Connection;

namespace CylaLia.AppEngine.Base.Infrastructure.Security
{
    /// <summary>
    /// Signs clients in to their company through Core2 (one connection per session) and keeps the sessions
    /// until they expire or log out.
    /// </summary>
    internal class AuthenticationManager : IAuthenticationManager
    {
        private readonly ConcurrentDictionary<string, Session> _sessions = new ConcurrentDictionary<string, Session>();
        private readonly ConcurrentDictionary<string, CoreCompany> _connections = new ConcurrentDictionary<string, CoreCompany>();
        private readonly IPluginCompanyInitializerFactory _companyInitializers;

        public AuthenticationManager(IPluginCompanyInitializerFactory companyInitializers)
        {
            _companyInitializers = companyInitializers;
        }

        /// <summary>How long a session lives without a request.</summary>
        public TimeSpan SessionLifetime { get; set; } = TimeSpan.FromMinutes(30);

        /// <summary>The database server type of the companies (the SAP stand-in is a HANA server).</summary>
        public BoDataServerTypes ServerType { get; set; } = BoDataServerTypes.dst_HANADB;

        /// <summary>
        /// Connects to the company as the user; a refused login throws an AppEngineException with SAP's error.
        /// </summary>
        public Session Login(AppType appType, string sldServer, string server, string companySchema, BoSuppLangs language,
            string userName, string password)
        {
            var core = new CoreCompany
            {
                SLDServer = sldServer,
                Server = server,
                CompanyDB = companySchema,
                UserName = userName,
                Password = password,
                ServerType = ServerType,
                Language = language
            };
            Core2.Exceptions.Result result;
            try
            {
                result = core.Connect();
            }
            catch (Exception e)
            {
                // A refused database login surfaces as an exception of the DI API.
                throw new AppEngineException("LoginFailed", (e.InnerException ?? e).Message);
            }
            if (string.IsNullOrEmpty(core.Token) || result.Errors.Any())
                throw new AppEngineException("LoginFailed", string.Join("; ", result.Errors.Select(e => e.Message)));

            var id = Guid.NewGuid().ToString("N");
            var company = ConnectionManager.GetCompany(core.Token);
            var session = appType == AppType.Admin
                ? new AdministratorSession(id, core.Token, company, language, SessionLifetime, _companyInitializers)
                : new Session(id, core.Token, company, appType, language, SessionLifetime, _companyInitializers);
            _connections[id] = core;
            _sessions[id] = session;
            return session;
        }

        public Session GetSession(string sessionId)
        {
            if (sessionId == null || !_sessions.TryGetValue(sessionId, out var session) || session.IsExpired)
                return null;
            session.Touch();
            return session;
        }

        public bool CheckIfSessionExists(string sessionId) => GetSession(sessionId) != null;

        public void LogOutexpirySessions()
        {
            foreach (var session in _sessions.Values.Where(s => s.IsExpired).ToList())
                LogOut(session.Id);
        }

        public void LogOut(string sessionId)
        {
            _sessions.TryRemove(sessionId, out _);
            if (_connections.TryRemove(sessionId, out var core))
                try { core.Disconnect(); } catch (Exception) { }
        }
    }
}
