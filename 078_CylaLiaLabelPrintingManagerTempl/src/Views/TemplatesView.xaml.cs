/*
 * Templates list screen, exported under the TemplatesView name the navigation tab requests. The
 * setter-only view model import makes the injected TemplatesViewModel its DataContext.
 */
using CylaLia.LabelPrinting.Manager.Templates.ViewModels;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Templates.Views
{
    [Export("TemplatesView")]
    public partial class TemplatesView : UserControl
    {
        #region Constructors

        public TemplatesView()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        [Import]
        public TemplatesViewModel ViewModel
        {
            set
            {
                DataContext = value;
            }
        }

        #endregion Properties
    }
}
