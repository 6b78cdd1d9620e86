/*
 * Values 0 to 2 follow declaration order: indexer, list of params, single params.
 */
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    public enum BrazilStringIndexersServiceDataInterfaces
    {
        bsisBrazilStringIndexer, bsisBrazilStringIndexersParams, bsisBrazilStringIndexerParams
    }
}
