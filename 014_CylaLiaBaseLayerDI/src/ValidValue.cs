using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Read-only pair. ValidValuesMD is the editable counterpart, with settable Value and
    /// Description.
    /// </summary>
    [SAP]
    public interface ValidValue : IDisposable, IBaseSap
    {
        string Value { get; }
        string Description { get; }
    }
}
