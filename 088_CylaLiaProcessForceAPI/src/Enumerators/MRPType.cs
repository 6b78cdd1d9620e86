/*
 * Plain enum with no code attribute: Make is 0 and Buy is 1.
 */
namespace CylaLia.ProcessForce.API.Enumerators
{
    public enum MRPType
    {
        Make = 0,
        Buy = 1
    }
}
