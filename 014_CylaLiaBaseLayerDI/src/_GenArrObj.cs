using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Declares no members beyond those of IDisposable and IBaseSap.
    /// </summary>
    [SAP]
    public interface _GenArrObj : IDisposable, IBaseSap
    {
    }
}
