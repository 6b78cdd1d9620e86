/*
 * Contract that turns a scenario into a list of IPathItem objects through a single Initialize
 * call.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System.Collections.Generic;
namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public interface IPathInitializator
    {
        List<IPathItem> Initialize(IScenario scenario);
    }
}
