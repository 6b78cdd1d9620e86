// Stand-in for OpenNETCF.IoC.UI.Workspace (a deck workspace): a UserControl that holds smart parts
// as docked child controls, shows one at a time on top, and raises SmartPartActivated /
// SmartPartDeactivated as the shown part changes. Registered in RootWorkItem.Workspaces by its Name
// as soon as it is placed in a parent (and again when SmartClientApplication starts the shell).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OpenNETCF.IoC.UI
{
    public class Workspace : UserControl, IWorkspace
    {
        private readonly List<ISmartPart> _smartParts = new List<ISmartPart>();

        public event EventHandler<DataEventArgs<ISmartPart>> SmartPartActivated;
        public event EventHandler<DataEventArgs<ISmartPart>> SmartPartDeactivated;

        public ISmartPart ActiveSmartPart { get; private set; }

        /// <summary>The smart parts shown in this workspace, in the order they were first shown.</summary>
        public IEnumerable<ISmartPart> SmartParts
        {
            get { return _smartParts.ToArray(); }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
                Register(this);
        }

        internal static void Register(IWorkspace workspace)
        {
            if (string.IsNullOrEmpty(workspace.Name))
                return;
            var existing = RootWorkItem.Workspaces.Get(workspace.Name);
            if (ReferenceEquals(existing, workspace))
                return;
            // A workspace of a closed shell gives way to the new one of the same name.
            var control = existing as Control;
            if (existing != null && (control == null || !control.IsDisposed))
                return;
            if (existing != null)
                RootWorkItem.Workspaces.Remove(existing);
            RootWorkItem.Workspaces.Add(workspace, workspace.Name);
        }

        public void Show(ISmartPart smartPart)
        {
            if (smartPart == null) throw new ArgumentNullException("smartPart");
            if (InvokeRequired)
            {
                Invoke(new Action<ISmartPart>(Show), smartPart);
                return;
            }
            if (!_smartParts.Contains(smartPart))
            {
                _smartParts.Add(smartPart);
                smartPart.Workspace = this;
                var control = smartPart as Control;
                if (control != null)
                {
                    control.Dock = DockStyle.Fill;
                    Controls.Add(control);
                }
            }
            if (ReferenceEquals(ActiveSmartPart, smartPart))
            {
                smartPart.Show();
                smartPart.BringToFront();
                return;
            }
            var previous = ActiveSmartPart;
            if (previous != null)
            {
                previous.Hide();
                previous.OnDeactivated();
                SmartPartDeactivated?.Invoke(this, new DataEventArgs<ISmartPart>(previous));
            }
            ActiveSmartPart = smartPart;
            smartPart.Show();
            smartPart.BringToFront();
            smartPart.Focus();
            smartPart.OnActivated();
            SmartPartActivated?.Invoke(this, new DataEventArgs<ISmartPart>(smartPart));
        }

        public void Close(ISmartPart smartPart)
        {
            if (smartPart == null || !_smartParts.Contains(smartPart)) return;
            if (InvokeRequired)
            {
                Invoke(new Action<ISmartPart>(Close), smartPart);
                return;
            }
            _smartParts.Remove(smartPart);
            var control = smartPart as Control;
            if (control != null) Controls.Remove(control);
            if (ReferenceEquals(ActiveSmartPart, smartPart))
            {
                ActiveSmartPart = null;
                smartPart.OnDeactivated();
                SmartPartDeactivated?.Invoke(this, new DataEventArgs<ISmartPart>(smartPart));
                var next = _smartParts.LastOrDefault();
                if (next != null) Show(next);
            }
        }
    }

    /// <summary>Stand-in for the workspace registry behind RootWorkItem.Workspaces.</summary>
    public class WorkspaceCollection : ManagedObjectCollection<IWorkspace>
    {
    }

    /// <summary>Stand-in for OpenNETCF's workspace look-up helper.</summary>
    public static class WorkspaceLocatorExtenders
    {
        public static Workspace Get(this WorkspaceCollection workspaces, string name)
        {
            return workspaces.Get<Workspace>(name);
        }
    }
}
