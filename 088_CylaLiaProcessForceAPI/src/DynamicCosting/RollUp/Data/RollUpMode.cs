/*
 * Roll-up scope, where Full is 0 and is therefore the default value.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    public enum RollUpMode
    {
        Full            = 0,
        Single          = 1        
    }
}
