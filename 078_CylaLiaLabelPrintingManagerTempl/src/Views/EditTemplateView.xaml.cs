/*
 * Edit template screen, exported under the name the list screen navigates to. Each navigation
 * builds a new view, and MEF's import of its view model sets the DataContext.
 */
using CylaLia.LabelPrinting.Manager.Templates.ViewModels;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Templates.Views
{
    [Export("EditTemplateView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class EditTemplateView : UserControl
    {
        public EditTemplateView()
        {
            InitializeComponent();
        }

        [Import]
        public EditTemplateViewModel ViewModel
        {
            set
            {
                DataContext = value;
            }
        }
    }
}
