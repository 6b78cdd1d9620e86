/*
 * Status values for a generated asset line: gasOpen (0) and gasClosed (1).
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum GeneratedAssetStatusEnum
    {
        gasOpen,
        gasClosed
    }
}
