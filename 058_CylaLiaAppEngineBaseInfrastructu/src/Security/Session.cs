using System;
using System.Collections.Concurrent;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.BaseLayer.DI;

namespace CylaLia.AppEngine.Base.Infrastructure.Security
{
    /// <summary>
    /// One signed-in client: its bearer id, the Core2 connection token of its company, the DI company,
    /// the language and the kind of client (role). It ends after a period without requests.
    /// </summary>
    public class Session
    {
        private readonly ConcurrentDictionary<Type, object> _companies = new ConcurrentDictionary<Type, object>();
        private readonly IPluginCompanyInitializerFactory _companyInitializers;

        internal Session(string id, string token, Company company, AppType appType, BoSuppLangs language,
            TimeSpan lifetime, IPluginCompanyInitializerFactory companyInitializers)
        {
            Id = id;
            Token = token;
            Company = company;
            AppType = appType;
            Language = language;
            Lifetime = lifetime;
            _companyInitializers = companyInitializers;
            Touch();
        }

        /// <summary>The bearer token the client sends.</summary>
        public string Id { get; }

        /// <summary>The Core2 connection token of the company.</summary>
        public string Token { get; }

        public Company Company { get; }

        public AppType AppType { get; }

        public BoSuppLangs Language { get; }

        public ConcurrentDictionary<string, object> SessionCustomData { get; } = new ConcurrentDictionary<string, object>();

        public TimeSpan Lifetime { get; }

        public DateTime ExpiresAt { get; private set; }

        public bool IsExpired => DateTime.UtcNow > ExpiresAt;

        /// <summary>Each request moves the end of the session on by its lifetime.</summary>
        internal void Touch() => ExpiresAt = DateTime.UtcNow + Lifetime;

        /// <summary>
        /// The company of another API on this session's connection (the ProcessForce company): created once per
        /// session by the initializer registered for T, which has a static CreateCompany(), then connected
        /// with Connect(Token).
        /// </summary>
        public T GetCompany<T>()
        {
            return (T)_companies.GetOrAdd(typeof(T), type =>
            {
                var pluginId = _companyInitializers?.GetInitializerByCompanyType<T>();
                var initializer = pluginId == null ? null : _companyInitializers.GetInitializer(pluginId).Item2;
                if (initializer == null)
                    throw new AppEngineException("CompanyTypeNotRegistered", type.FullName);
                var company = initializer.GetMethod("CreateCompany", Type.EmptyTypes).Invoke(null, null);
                type.GetMethod("Connect", new[] { typeof(string) }).Invoke(company, new object[] { Token });
                return company;
            });
        }
    }
}
