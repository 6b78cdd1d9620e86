using System.Collections.Generic;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    /// <summary>
    /// Contract that propagates changes of one BOM code or several.
    /// </summary>
    public interface IBTMUpdater
    {
        void PropagateBOMChanges(string BOMCode);

        void PropagateBOMChanges(List<string> BOMCode);
    }
}
