using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents
{
    /// <summary>
    /// Adds no members of its own; it joins IUDOBean with IDisposable.
    /// </summary>
    public interface IReworkReasonGroups : IUDOBean, IDisposable
    {
    }
}
