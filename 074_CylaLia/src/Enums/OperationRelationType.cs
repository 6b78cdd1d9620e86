/*
 * Operation relation codes 1 to 5, declared out of numeric order; None is 1.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum OperationRelationType
    {
        FirstFinish = 3,
        LastFinish = 2,
        None = 1,
        StartingOperation = 4,
        Overloading = 5,
    }
}
