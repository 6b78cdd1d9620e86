/*
 * Initialize receives the manager; Export takes nothing and returns a Result.
 */
using CylaLia.Core.Exceptions;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    public interface ICostRollupExporter
    {
        void Initialize(RollUpManager manager);
        Result Export();
    }
}
