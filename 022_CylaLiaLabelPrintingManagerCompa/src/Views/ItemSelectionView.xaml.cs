/*
 * View that builds its own view model rather than getting one from MEF.
 */
using CylaLia.LabelPrinting.Manager.Companies.ViewModels;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Companies.Views
{
    public partial class ItemSelectionView : UserControl
    {
        public ItemSelectionView()
        {
            // Set before InitializeComponent so XAML bindings find the view model immediately.
            DataContext = new ItemSelectionViewModel();
            InitializeComponent();
        }
    }
}
