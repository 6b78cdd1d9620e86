/*
 * Abstract source whose ProvideCosts sequence CostStore.InitializeStore reads to fill its store.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public abstract class CostProvider
    {
        public abstract IEnumerable<ICostEntity> ProvideCosts();
    }
}
