/*
 * Finds every descendant of type T in a visual tree, depth first, yielding lazily so a caller can
 * stop at its first match.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace CylaLia.PDC
{
    /// <summary>
    /// Walks a window's visual tree (the dialogs' focus and the settings' Save button).
    /// </summary>
    public static class UIHelpers
    {
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                    yield return found;
                // The search goes on below each child whether or not it matched, so nested matches
                // are yielded too.
                foreach (var descendant in FindVisualChildren<T>(child))
                    yield return descendant;
            }
        }
    }
}
