using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.AppEngine.PPF.Api.Tools
{
    public interface IPFTools
    {
        /// <summary>
        /// Returns Manufacturing Order from database
        /// </summary>
        /// <param name="session">The user session instance.</param>
        /// <param name="DocEntry">Manufacturing Order Doc Entry</param>
        /// <returns>Manufacturing Order from database</returns>
        IManufacturingOrder GetManufacturingOrder(Session session, int DocEntry);
        /// <summary>
        /// Name lookups backed by caches that the Clear methods reset.
        /// </summary>
        string GetOperationName(string token, string OperationCode);
        string GetResourceName(string token, string ResourceCode);
        void ClearOprationsNamesCache();
        /// <summary>
        /// Both dictionaries map a code to its name.
        /// </summary>
        Dictionary<string, string> GetOperationsNames(string token);
        void ClearResourcesNamesCache();
        Dictionary<string, string> GetResourcesNames(string token);
    }
}
