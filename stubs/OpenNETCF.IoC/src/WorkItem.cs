// Stand-in for OpenNETCF.IoC.WorkItem: a child container holding its own items and smart parts.
using OpenNETCF.IoC.UI;

namespace OpenNETCF.IoC
{
    public class WorkItem
    {
        private readonly ManagedObjectCollection<object> _items = new ManagedObjectCollection<object>();
        private readonly ManagedObjectCollection<ISmartPart> _smartParts = new ManagedObjectCollection<ISmartPart>();

        public WorkItem()
        {
        }

        public ManagedObjectCollection<object> Items { get { return _items; } }
        public ManagedObjectCollection<ISmartPart> SmartParts { get { return _smartParts; } }
    }
}
