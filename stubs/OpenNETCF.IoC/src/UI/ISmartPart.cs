// Stand-in for OpenNETCF.IoC.UI.ISmartPart and IWorkspace: a view shown in a workspace, and the
// workspace that shows it.
using System;
using System.Windows.Forms;

namespace OpenNETCF.IoC.UI
{
    public interface ISmartPart
    {
        string Name { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        Control Parent { get; }
        IWorkspace Workspace { get; set; }
        void Show();
        void Hide();
        bool Focus();
        void BringToFront();
        void OnActivated();
        void OnDeactivated();
    }

    public interface IWorkspace
    {
        string Name { get; set; }
        ISmartPart ActiveSmartPart { get; }
        void Show(ISmartPart smartPart);
        void Close(ISmartPart smartPart);
        event EventHandler<DataEventArgs<ISmartPart>> SmartPartActivated;
        event EventHandler<DataEventArgs<ISmartPart>> SmartPartDeactivated;
    }
}
