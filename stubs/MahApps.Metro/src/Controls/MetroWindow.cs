// Compile-only stand-in for MahApps.Metro's MetroWindow (the package is not served here): a plain
// WPF Window under MahApps' name, so the windows that derive from it compile with their XAML.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
