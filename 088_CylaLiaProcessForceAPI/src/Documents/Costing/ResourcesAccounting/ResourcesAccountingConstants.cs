/*
 * Holds a single string constant named AccountsMatrix for resources accounting code.
 */
#pragma warning disable 1591
namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    class ResourcesAccountingConstants
    {
        public const string AccountsMatrix = "racActMtx";
    }
}
