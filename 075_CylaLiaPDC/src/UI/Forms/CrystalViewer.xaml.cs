/*
 * A WPF window whose constructor only loads its XAML layout.
 */
using System.Windows;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CylaLia.PDC.UI.Forms
{
    public partial class CrystalViewer : Window
    {
        public CrystalViewer()
        {
            // Controls declared in XAML stay null until this runs.
            InitializeComponent();
        }
    }
}
