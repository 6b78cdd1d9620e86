/*
 * Contract for a repository of runtime configurations: list all, fetch one by string id, and
 * rebuild.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure
{
    public interface IRuntimeConfigurationRepository<T>
    {

        IEnumerable<T> Get();
        T GetConfigurationById(string id);
        void RebuildConfiguration();
    }
}
