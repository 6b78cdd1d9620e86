using MahApps.Metro.Controls;

namespace CylaLia.PDC.UI.Forms
{
    public partial class AddEntryWindow : MetroWindow
    {
    }
}
