/*
 * Resolves the caller's session lazily for each controller instance. The session id is read from
 * the OWIN context, and the authentication manager turns it into a Session. Both are cached in
 * fields, so later reads during the same request reuse them.
 */
using System.Net.Http;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.BaseLayer.DI;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.API
{
    [AuthorizeAttribute(Roles = "SAP")]
    public abstract class AppEngineSecureController : AppEngineController
    {
        Session _session;

        string _sessionId;

        protected string SessionId
        {
            get
            {

                // A null or blank id is read again from the OWIN context on the next access.
                if (string.IsNullOrWhiteSpace(_sessionId))
                {
                    _sessionId = Request.GetOwinContext().GetSAPSessionId();
                }

                return _sessionId;
            }
        }

        protected Session Session
        {
            get
            {
                if (_session != null)
                    return _session;

                return _session = GetService<IAuthenticationManager>().GetSession(SessionId);
            }
        }

        /// <summary>
        /// Null when no session was found.
        /// </summary>
        protected Company Company => Session?.Company;
        protected AppEngineSecureController()
        {
        }
    }
}
