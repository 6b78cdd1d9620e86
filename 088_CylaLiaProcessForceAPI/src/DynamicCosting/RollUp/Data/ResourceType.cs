/*
 * Resource kinds numbered 0 to 3, with Unknown as 4.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal enum ResourceType
    {
        Machine         = 0,
        Labor           = 1,
        Tool            = 2,
        Subcontractor   = 3,
        Unknown         = 4
    }
}
