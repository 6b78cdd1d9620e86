/*
 * Indexer kinds unknown, numeric, string and multi as 0 to 3; unknown is the default.
 */
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    public enum BrazilIndexerTypes
    {
        bitUnknown, bitNumeric, bitString, bitMulti
    }
}
