/*
 * Window with no behaviour beyond loading its XAML in the constructor; what it shows comes from
 * its markup and bindings.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Concurrent;


namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// Interaction logic for WeightDocumentSelectionWindow.xaml
    /// </summary>
    public partial class WeightDocumentSelectionWindow : MetroWindow
    {

        public WeightDocumentSelectionWindow()
        {
            InitializeComponent();

        }

       }
}
