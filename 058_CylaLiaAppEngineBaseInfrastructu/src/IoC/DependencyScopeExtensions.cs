using System.Web.Http.Dependencies;

namespace CylaLia.AppEngine.Base.Infrastructure.IoC
{
    public static class DependencyScopeExtensions
    {
        /// <summary>
        /// The typed form of IDependencyScope.GetService; default(T) when the scope has none.
        /// </summary>
        public static T GetService<T>(this IDependencyScope scope)
        {
            var service = scope.GetService(typeof(T));
            return service == null ? default(T) : (T)service;
        }
    }
}
