// Stand-in for OpenNETCF.IoC.RootWorkItem: the process-wide container (Items, Services, WorkItems,
// Workspaces) that the client and the server libraries share.
using OpenNETCF.IoC.UI;

namespace OpenNETCF.IoC
{
    public static class RootWorkItem
    {
        private static readonly ManagedObjectCollection<object> _items = new ManagedObjectCollection<object>();
        private static readonly ServiceCollection _services = new ServiceCollection();
        private static readonly ManagedObjectCollection<WorkItem> _workItems = new ManagedObjectCollection<WorkItem>();
        private static readonly WorkspaceCollection _workspaces = new WorkspaceCollection();

        public static ManagedObjectCollection<object> Items { get { return _items; } }
        public static ServiceCollection Services { get { return _services; } }
        public static ManagedObjectCollection<WorkItem> WorkItems { get { return _workItems; } }
        public static WorkspaceCollection Workspaces { get { return _workspaces; } }
    }
}
