/*
 * Two-valued enum with fixed numbers: In is 0, Out is 1.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP
{
    public enum Direction
    {
        In = 0,
        Out = 1
    }

}
