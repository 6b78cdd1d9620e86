/*
 * Declares the delegate signatures ChildBeans uses for row deletion, row addition and field-change
 * notifications; the Before variants let a handler veto the change by setting the out cancel flag.
 */
using CylaLia.Core2.Beans.InternalShema;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        #region deklaracje
        public delegate void BeforeRowDeleted(int rowNum, ChildBeans sender, out bool cancel);

        public delegate void RowDeleted(int rowNum, ChildBeans sender);

        public delegate void RowAddedDelegate(int rowNum, ChildBeans sender);

        public delegate void BeforeFieldChangedDelegate(object newValue, out bool cancel);
        #endregion deklaracje
    }
}
