using System.Collections.Generic;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    /// <summary>
    /// This looks up manufacturing order entries tied to a token.
    /// </summary>
    public interface IManufacturingOrderStatusUpdateService
    {

        int GetMorDocEntry(string token, int docEntry);

        List<int> GetMorDocEntrys(string token);

    }
}
