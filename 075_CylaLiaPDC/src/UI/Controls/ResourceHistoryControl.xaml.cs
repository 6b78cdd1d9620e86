/*
 * A user control that only loads its XAML layout and adds no code-behind logic.
 */
namespace CylaLia.PDC.UI.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ResourceHistoryControl.xaml
    /// </summary>
    public partial class ResourceHistoryControl : UserControl
    {
        public ResourceHistoryControl()
        {
            InitializeComponent();
        }
    }
}
