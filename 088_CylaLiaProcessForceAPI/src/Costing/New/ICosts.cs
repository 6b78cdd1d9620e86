/*
 * One item's cost records in a string-keyed dictionary that has no setter, plus a Set method.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public interface ICosts
    {
        ItemKey Key { get; set; }

        Dictionary<string, ICostEntity> WhsCosts { get; }

        void Set(ICostEntity item);
    }
}
