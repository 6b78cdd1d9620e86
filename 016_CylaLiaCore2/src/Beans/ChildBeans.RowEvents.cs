/*
 * Exposes before-delete, after-delete and row-added events; each accessor adds or removes the
 * subscriber on its own backing delegate field.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        /// <summary>
        /// Removing a handler that was never added leaves beforeRowDeletedHandler unchanged, and a
        /// handler added twice must be removed twice.
        /// </summary>
        public event BeforeRowDeleted BeforeDeleteRow
        {
            add { beforeRowDeletedHandler += value; }
            remove { beforeRowDeletedHandler -= value; }
        }

        public event RowDeleted RowDeletd
        {
            add { rowDeletedHandler += value; }
            remove { rowDeletedHandler -= value; }
        }

        public event RowAddedDelegate RowAdded
        {
            add { rowAddedHandler += value; }
            remove { rowAddedHandler -= value; }
        }
    }
}
