using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    /// <summary>
    /// The add and update queries of a transaction type (EditQueryViewModel, its DataContext), which the settings
    /// screen's EditQueryCommand opens by the name "EditQueryView".
    /// </summary>
    [Export("EditQueryView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class EditQueryView : UserControl
    {
        public EditQueryView()
        {
            InitializeComponent();
        }

        [Import]
        public EditQueryViewModel ViewModel
        {
            set { this.DataContext = value; }
        }
    }
}
