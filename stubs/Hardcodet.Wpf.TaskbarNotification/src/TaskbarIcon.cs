// Compile-only stand-in for Hardcodet's TaskbarIcon (the package is not served here): the tray
// icon element, with no members, since the project's files only hold a reference to one.
using System.Windows;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement
    {
    }
}
