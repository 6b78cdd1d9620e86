/*
 * A Button subclass whose static constructor makes WPF look up its default style by the
 * CrossButton type rather than Button's.
 */
namespace CylaLia.ServiceManager.Core
{
    using System.Windows;
    using System.Windows.Controls;

    public class CrossButton : Button
    {
        static CrossButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CrossButton), new FrameworkPropertyMetadata(typeof(CrossButton)));
        }
    }
}
