/*
 * Three scope values; PurchaseOrProduction is 0 and so the default.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers
{
    public enum ILTScope { PurchaseOrProduction, Sales, Both }
}
