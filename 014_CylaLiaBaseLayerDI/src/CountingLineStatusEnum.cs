/*
 * Counting line status; clsOpen is zero and so the default value.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CountingLineStatusEnum
    {
        clsOpen = 0,

        clsClosed = 1,
    }
}
