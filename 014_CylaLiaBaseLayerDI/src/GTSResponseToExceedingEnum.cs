/*
 * Two choices for responding when a limit is exceeded: Block (0) and Split (1).
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum GTSResponseToExceedingEnum
    {
        Block,
        Split
    }

}
