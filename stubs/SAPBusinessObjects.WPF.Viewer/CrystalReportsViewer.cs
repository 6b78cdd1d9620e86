// Compile-only stand-in for the Crystal Reports WPF viewer control: holds its ViewerCore's report source.
using System.Windows.Controls;

namespace SAPBusinessObjects.WPF.Viewer
{
    public class CrystalReportsViewer : Control
    {
        public ViewerCore ViewerCore { get; } = new ViewerCore();
    }

    public class ViewerCore
    {
        public object ReportSource { get; set; }
    }
}
