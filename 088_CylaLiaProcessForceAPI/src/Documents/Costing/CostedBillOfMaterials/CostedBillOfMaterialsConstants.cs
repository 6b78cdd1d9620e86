/*
 * Holds one shared string constant, Lines, for costed bill of materials code.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials
{
    internal class CostedBillOfMaterialsConstants
    {
        public const string Lines = "CT_PF_CBM1";
    }
}
