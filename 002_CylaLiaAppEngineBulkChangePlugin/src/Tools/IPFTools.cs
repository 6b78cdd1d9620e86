using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    /// <summary>
    /// Bill of materials helpers that the bulk change plug-in calls through this interface.
    /// </summary>
    public interface IPFTools
    {
        IBillOfMaterial DuplicateBOM(IProcessForceCompany Company, IBillOfMaterial bom);
        int? GetOperationSequence(IBillOfMaterial bom, int RtgOprCode);
    }
}
