using MahApps.Metro.Controls;

namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// The input/output properties of an operation: its DataContext is the PropertiesModel of ReportType.InputOutput (Lines).
    /// </summary>
    public partial class OperationIOWindow : MetroWindow
    {
        public OperationIOWindow()
        {
            InitializeComponent();
        }
    }
}
