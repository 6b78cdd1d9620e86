// Stand-in for OpenNETCF.IoC.UI.SmartPart: a UserControl that a Workspace shows.
using System.Windows.Forms;

namespace OpenNETCF.IoC.UI
{
    public class SmartPart : UserControl, ISmartPart
    {
        public IWorkspace Workspace { get; set; }

        public virtual void OnActivated()
        {
        }

        public virtual void OnDeactivated()
        {
        }
    }
}
