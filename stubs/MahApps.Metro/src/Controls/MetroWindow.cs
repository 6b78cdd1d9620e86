// Compile-only stand-in for MahApps.Metro's MetroWindow (the package is not served here): a plain
// WPF Window under MahApps' name, so the windows that derive from it compile with their XAML, with
// the dialog settings its dialogs start from (MetroDialogOptions).
using System.Windows;
using MahApps.Metro.Controls.Dialogs;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public MetroDialogSettings MetroDialogOptions { get; } = new MetroDialogSettings();
    }
}
