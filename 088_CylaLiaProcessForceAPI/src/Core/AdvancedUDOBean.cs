/*
 * Declares two interfaces: one with a single method taking a flag, and one describing a child row
 * with its position, child list and parent.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Core
{
    public interface IAdvancedUDOBean
    {
        void SetChangingFromUdo(bool value);
    }

    public interface IAdvancedUDOChildBean
    {
        IAdvancedUDOChildBean IMasterBean { get; }
        int CurrentPosition { get; }
        List<IUDOChildBean> Childs { get; }
        IUDOBean Parent { get; }
        bool IsRowFilled();
    }
}
