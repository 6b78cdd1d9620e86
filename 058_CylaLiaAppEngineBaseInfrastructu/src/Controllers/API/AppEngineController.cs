/*
 * Base API controller that resolves services, the StructureMap container, AutoMapper and MediatR
 * from the current request's dependency scope, so each lookup is tied to that request.
 */
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using CylaLia.AppEngine.Base.Infrastructure.IoC;
using MediatR;
using StructureMap;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.API
{
    [Route("")]
    public abstract class AppEngineController : ApiController
    {
        protected S GetService<S>()
        {
            return Request.GetDependencyScope().GetService<S>();
        }
        protected IContainer Container => Request.GetDependencyScope().GetService<IContainer>();
        public IMapper Mapper => GetService<IMapper>();
        public IMediator Mediator => GetService<IMediator>();
    }
}
