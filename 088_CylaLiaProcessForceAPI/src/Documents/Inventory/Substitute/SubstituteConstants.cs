/*
 * Child table names used as keys for the substitute's child collections.
 */
namespace CylaLia.ProcessForce.API.Documents.Inventory.Substitute
{
    class SubstituteConstants
    {
        public const string Revisions = "CT_PF_SIT1";
        public const string BomConfigurations = "CT_PF_SIT2";
    }
}
