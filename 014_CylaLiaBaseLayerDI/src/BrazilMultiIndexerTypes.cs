/*
 * Only two members. bmitInvalid is 0, so an unset value reads as invalid.
 */
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    public enum BrazilMultiIndexerTypes
    {
        bmitInvalid, bmitIncomeNature
    }
}
