using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Read-only collection of user tables. Item is the only accessor and takes an untyped index.
    /// </summary>
    [SAP]
    public interface UserTables : IDisposable, IBaseSap
    {
        int Count { get; }
        UserTable Item(object Index);
    }
}
