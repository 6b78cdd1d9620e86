using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.BaseLayer.DI;
using Message = CylaLia.AppEngine.EventBus.Message;

namespace CylaLia.AppEngine.Host
{
    /// <summary>
    /// The companies signed in to since the start. The first sign-in to a company runs the plug-ins' setups and
    /// keeps its login, with which the jobs open their own (service) session of the company.
    /// </summary>
    internal class Companies
    {
        private class Login
        {
            public string Id, SLDServer, Server, CompanyDB, UserName, Password;
            public BoSuppLangs Language;
            public string ServiceSessionId;
            /// <summary>Set once the plug-ins' setups have run: the company's jobs run from then on.</summary>
            public volatile bool Ready;
        }

        private readonly AppEngineHost _host;
        private readonly ConcurrentDictionary<string, Login> _logins = new ConcurrentDictionary<string, Login>();

        public Companies(AppEngineHost host)
        {
            _host = host;
        }

        /// <summary>
        /// The id of a company (its SLD server without http(s)://, its database server and its database); the
        /// clients ask for it through api/Common/GetCompanyId.
        /// </summary>
        public static string GetCompanyId(string sldServer, string server, string companyDB)
        {
            sldServer = (sldServer ?? "").Replace("https://", "").Replace("http://", "");
            var text = string.Join("|", sldServer, server ?? "", companyDB ?? "").ToLowerInvariant();
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Take(8).Select(b => b.ToString("x2")));
        }

        public IEnumerable<string> Ids => _logins.Values.Where(l => l.Ready).Select(l => l.Id);

        public string SignedIn(string sldServer, string server, string companyDB, string userName, string password,
            BoSuppLangs language, Session session)
        {
            var id = GetCompanyId(sldServer, server, companyDB);
            var login = new Login
            {
                Id = id, SLDServer = sldServer, Server = server, CompanyDB = companyDB, UserName = userName, Password = password,
                Language = language
            };
            if (_logins.TryAdd(id, login))
            {
                _host.RunSetups(id, session);
                login.Ready = true;
            }
            else
                _logins[id].Password = password;
            return id;
        }

        /// <summary>The companies signed in to (id, SLD server, database server, database), the clients' company list.</summary>
        public IEnumerable<(string Id, string SLDServer, string Server, string CompanyDB)> Known =>
            _logins.Values.Where(l => l.Ready).Select(l => (l.Id, l.SLDServer, l.Server, l.CompanyDB));

        /// <summary>The company's service session for the jobs: signed in again when it has expired.</summary>
        public Session ServiceSession(string companyId)
        {
            if (!_logins.TryGetValue(companyId, out var login)) return null;
            lock (login)
            {
                var session = _host.Authentication.GetSession(login.ServiceSessionId);
                if (session != null) return session;
                session = _host.Authentication.Login(AppType.Bus, login.SLDServer, login.Server, login.CompanyDB, login.Language,
                    login.UserName, login.Password);
                CoreConnections.Register(session);
                login.ServiceSessionId = session.Id;
                return session;
            }
        }

        /// <summary>The companies a message is about: its company schema (and server, where it names one).</summary>
        public IEnumerable<string> Of(Message message) =>
            _logins.Values.Where(l => l.Ready &&
                    (string.IsNullOrEmpty(message.CompanySchema) || message.CompanySchema == "*" ||
                     string.Equals(message.CompanySchema, l.CompanyDB, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrEmpty(message.ServerInstance) || message.ServerInstance == "*" ||
                     string.Equals(message.ServerInstance, l.Server, StringComparison.OrdinalIgnoreCase)))
                .Select(l => l.Id);
    }
}
