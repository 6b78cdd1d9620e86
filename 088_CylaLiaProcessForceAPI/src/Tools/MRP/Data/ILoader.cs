/*
 * Contract for code that builds a list of IDoc objects from a scenario and a DocumentManager,
 * paired with a DocType string.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public interface ILoader
    {
        List<IDoc> LoadData(IScenario configuration, DocumentManager manager);

        string DocType { get; }
    }
}
