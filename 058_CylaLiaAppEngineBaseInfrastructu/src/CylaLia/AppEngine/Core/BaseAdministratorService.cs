/*
 * Base for administrator services that keeps the session and StructureMap container given at
 * construction; subclasses read the session, and GetService resolves any other service of type S
 * from that container.
 */
using CylaLia.AppEngine.Base.Infrastructure.Security;
using StructureMap;

namespace CylaLia.AppEngine.Core
{
	internal abstract class BaseAdministratorService
	{
		private readonly AdministratorSession _session;
		private readonly IContainer _container;

		public BaseAdministratorService(AdministratorSession session, IContainer container)
		{
			this._session = session;
			this._container = container;
		}

		protected AdministratorSession Session => this._session;

		public IContainer Container => this._container;

		public S GetService<S>() => this._container.GetInstance<S>();
	}
}
