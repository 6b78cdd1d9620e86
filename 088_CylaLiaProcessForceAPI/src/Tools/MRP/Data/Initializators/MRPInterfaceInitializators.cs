/*
 * Loader contracts: each exposes a DocType, and the typed form loads a K from a scenario.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public interface IBaseLoader
    {
        string DocType { get; }
    }

    public interface ITypedBaseLoader<K> : IBaseLoader
    {
        K Load(IScenario configuration);
    }
}
