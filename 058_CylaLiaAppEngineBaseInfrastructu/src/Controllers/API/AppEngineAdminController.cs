/*
 * Base for admin API controllers. Its attributes restrict it to the Admin role and the
 * Administration route. It lazily resolves the caller's admin session id from the OWIN context,
 * then resolves the session from that id through the request's IAuthenticationManager, caching
 * each per controller instance.
 */
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using CylaLia.AppEngine.Base.Infrastructure.Annotation;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using MediatR;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.API
{
    [Authorize(Roles="Admin")]
    [AppEngineExcludeInProd]
    [Route("Administration")]
    public abstract class AppEngineAdminController : AppEngineController
    {
        private Session _session;
        private string _sessionId;
        public IMapper Mapper => GetService<IMapper>();
        public IMediator Mediator => GetService<IMediator>();
        protected string SessionId
        {
            get
            {
                // A blank id is not cached, so it is looked up again on every access.
                if (string.IsNullOrWhiteSpace(_sessionId))
                {
                    _sessionId = Request.GetOwinContext().GetAdminSessionId();
                }
                return _sessionId;
            }
        }

        protected Session Session
        {
            get
            {
                return _session ?? (_session = GetService<IAuthenticationManager>().GetSession(SessionId));
            }
        }

    }
}
