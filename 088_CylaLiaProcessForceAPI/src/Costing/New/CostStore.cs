/*
 * Groups the cost entities from a CostProvider by ItemKey, keeping one ICosts per key that is
 * taken from the StructureMap container. InitializeStore must run before GetCosts, which reads the
 * dictionary directly.
 */
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public class CostStore
    {
        public CostStore(CostProvider provider, IContainer container)
        {
            _costProvider = provider;
            _container = container;
            _Store = new Dictionary<ItemKey, ICosts>();
        }

        protected readonly CostProvider _costProvider;
        protected readonly IContainer _container;
        internal Dictionary<ItemKey, ICosts> _Store { get; private set; }

        public ICosts GetCosts(ItemKey key)
        {
            // The dictionary indexer throws KeyNotFoundException for a key that had no entities
            // loaded.
            return _Store[key];
        }

        public void InitializeStore()
        {
            foreach (var entity in _costProvider.ProvideCosts())
            {
                // Entities that share an ItemKey all go to the same ICosts, and a new instance is
                // requested only for the first of them.
                if (!_Store.TryGetValue(entity.ItemKey, out ICosts cost))
                {
                    cost = _container.GetInstance<ICosts>();
                    _Store.Add(entity.ItemKey, cost);
                }

                cost.Set(entity);
            }
        }
    }
}
