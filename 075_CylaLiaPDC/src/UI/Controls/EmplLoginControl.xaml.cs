/*
 * Code-behind that only loads the control's XAML layout through InitializeComponent and adds no
 * behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.PDC.UI.Controls
{
    /// <summary>
    /// Interaction logic for EmplLoginControl.xaml
    /// </summary>
    public partial class EmplLoginControl : UserControl
    {
        public EmplLoginControl()
        {
            InitializeComponent();
        }
    }
}
