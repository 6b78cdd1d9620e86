using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Read-only collection of ValidValue items, reached through Item with an untyped index.
    /// </summary>
    [SAP]
    public interface ValidValues : IDisposable, IBaseSap
    {
        int Count { get; }
        ValidValue Item(object Index);
    }
}
