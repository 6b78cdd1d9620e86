/*
 * Holds the Words string constant in the item property documents namespace.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    internal class ItemPropertyConst
    {
        public const string Words = "iprWrdMtx"; 
        public ItemPropertyConst()
        {
        }
    }
}
