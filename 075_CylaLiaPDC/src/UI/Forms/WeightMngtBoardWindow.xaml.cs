/*
 * Window whose code only loads its XAML layout; its content and behaviour come from the markup.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// Interaction logic for WeightMngtBoardWindow.xaml
    /// </summary>
    public partial class WeightMngtBoardWindow : MetroWindow
    {
        public WeightMngtBoardWindow()
        {
            InitializeComponent();
        }
    }
}
