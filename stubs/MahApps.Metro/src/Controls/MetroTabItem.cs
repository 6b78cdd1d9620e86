// Compile-only stand-in for MahApps.Metro's MetroTabItem (the package is not served here): a plain WPF
// TabItem under MahApps' name, for the Label Printing Manager's navigation items.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class MetroTabItem : TabItem
    {
    }
}
