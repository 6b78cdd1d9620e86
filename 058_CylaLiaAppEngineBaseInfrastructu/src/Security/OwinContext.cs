using System.Net.Http;

namespace CylaLia.AppEngine.Base.Infrastructure.Security
{
    /// <summary>
    /// The request's sign-in data, read where the controllers read it from the OWIN context (Owin is not used
    /// by this host: the bearer handler keeps the session id in the request's properties).
    /// </summary>
    public sealed class OwinContext
    {
        internal const string SAPSessionIdKey = "CylaLia.AppEngine.SAPSessionId";
        internal const string AdminSessionIdKey = "CylaLia.AppEngine.AdminSessionId";

        private readonly HttpRequestMessage _request;

        internal OwinContext(HttpRequestMessage request)
        {
            _request = request;
        }

        public string GetSAPSessionId() => Read(SAPSessionIdKey);

        public string GetAdminSessionId() => Read(AdminSessionIdKey);

        private string Read(string key) => _request.Properties.TryGetValue(key, out var value) ? value as string : null;
    }

    public static class OwinContextExtensions
    {
        public static OwinContext GetOwinContext(this HttpRequestMessage request) => new OwinContext(request);
    }
}
