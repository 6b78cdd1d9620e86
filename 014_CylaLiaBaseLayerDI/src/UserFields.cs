/*
 * A wrapper whose only member is Fields, the collection that other interfaces here reach through
 * their UserFields property.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserFields : IDisposable, IBaseSap
    {
        Fields Fields { get; }
    }
}
