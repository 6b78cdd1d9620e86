/*
 * Internal enum naming three child kinds, numbered 0 to 2.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal enum Child
    {
        CostingDetails = 0,

        Coproducts = 1,

        Scrap = 2
    }
}
