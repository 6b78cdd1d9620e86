/*
 * Empty abstract base; its protected constructor means only derived classes can create an
 * instance.
 */
namespace CylaLia.ProcessForce.API.Costing.New
{
    public abstract class ItemCostingProvider
    {
        protected ItemCostingProvider()
        {
        }
    }
}
