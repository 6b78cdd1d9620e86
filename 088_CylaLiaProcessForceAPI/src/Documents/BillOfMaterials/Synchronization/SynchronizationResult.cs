

/*
 * Result codes for bill-of-materials synchronization: zero is success and -1000 is general
 * failure. The hundreds digit groups errors by bill of materials, item or product tree.
 */
namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials.Synchronization
{
    public enum SynchronizationResult
    {
        Failure = -1000,
        Success = 0,
        BillOfMaterialsInvalidCodeError = 101,
        BillOfMaterialsNotDefaultForMrpError = 102,
        BillOfMaterialsRetrieveError = 103,
        ItemRemoveError = 202,
        ProductTreeAddError = 301,
        ProductTreeUpdateError = 302,
        ProductTreeRetrieveError = 303
    }
}
