/*
 * Item tracking kinds with fixed values: batch 0, serial 1, none 2.
 */
namespace CylaLia.Core2.DI.Tools
{
    public enum ItemManageType
    {
        BatchNumber = 0,
        SerialNumber = 1,
        None = 2
    }
}
