/*
 * Collection of CommandParam with Count, Item by an object Index and enumeration, but no Add.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CommandParams : IDisposable, IBaseSap
    {
        int Count { get; }
        CommandParam Item(object Index);
        System.Collections.IEnumerator GetEnumerator();
    }
}
