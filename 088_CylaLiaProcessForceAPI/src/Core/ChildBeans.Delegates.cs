/*
 * Declares the ChildBeans member that resets its stored master line number, plus delegate
 * signatures for field-change and row add/delete notifications.
 */
using CylaLia.ProcessForce.API.Core.Structures;
using System.Linq.Expressions;

namespace CylaLia.ProcessForce.API.Core
{
    internal partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        internal void ClearMasterLineNum()
        {
            masterChildLineNum = null;
        }

        /// <summary>
        /// The before-delegates return cancel through an out parameter, so every handler must
        /// assign it before returning.
        /// </summary>
        public delegate void BeforeFieldChangedDelegate(object newValue, out bool cancel);

        public delegate void BeforeRowDeleted(UdoEventArguments e, ChildBeans sender, out bool cancel);

        public delegate void RowAddedDelegate(UdoEventArguments e, ChildBeans sender);

        public delegate void RowDeleted(UdoEventArguments e, ChildBeans sender);
    }
}
