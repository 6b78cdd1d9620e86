/*
 * Declares an action whose only input is a manufacturing DocEntry.
 */
namespace CylaLia.ProcessForce.API.Actions.CreateSubContractingProcurmentDocuments
{
    using CylaLia.ProcessForce.API.Core;
    public interface ICreateSubContractingProcurmentDocuments: IPFAction
    {
        int ManufacturingDocEntry { get; set; }
    }
}
