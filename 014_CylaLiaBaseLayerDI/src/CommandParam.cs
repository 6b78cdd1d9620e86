/*
 * One command parameter: only Value is writable, while Name, field Type and Direction are
 * read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CommandParam : IDisposable, IBaseSap
    {

        String Name { get; }
        object Value { get; set; }
        BoFieldTypes Type { get; }
        BoRecCommParamTypes Direction { get; }
    }
}
