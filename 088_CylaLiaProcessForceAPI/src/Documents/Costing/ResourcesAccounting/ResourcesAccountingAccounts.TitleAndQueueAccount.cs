/*
 * Defines three change-tracked properties. Each setter stores a new value only when it differs
 * from the current one. When RaiseEvents is true, it then sets NeedUpdate and raises that
 * property's own changed event. When RaiseEvents is false, values change silently: nothing is
 * flagged and no handler runs.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    using CylaLia.ProcessForce.API.Core;
    using System;
    partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts
    {
        public event EventHandler LogInstChanged;
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Assigning an equal value is a no-op: nothing is flagged and no event is raised.
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    // The null check skips raising when no handler is subscribed, since invoking a
                    // null delegate would throw.
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_TitleChanged;
        public string U_Title
        {
            get { return _u_Title; }
            set
            {
                // Strings compare by content here, so assigning an identical copy is a no-op.
                if (_u_Title != value)
                {
                    _u_Title = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_TitleChanged != null && RaiseEvents)
                        U_TitleChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_QueueTAChanged;
        public string U_QueueTA
        {
            get { return _u_QueueTA; }
            set
            {
                if (_u_QueueTA != value)
                {
                    _u_QueueTA = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_QueueTAChanged != null && RaiseEvents)
                        U_QueueTAChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
