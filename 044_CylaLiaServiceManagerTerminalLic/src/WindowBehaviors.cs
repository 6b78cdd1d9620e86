using System;
using System.Windows;

namespace CylaLia.ServiceManager.TerminalLicensing
{
    /// <summary>
    /// Attached Close property for XAML. Setting it to true on a window, or on any element inside
    /// one, shuts the whole application down rather than closing just that window.
    /// </summary>
    public class WindowBehaviors
    {

        public static readonly
            DependencyProperty CloseProperty = DependencyProperty.RegisterAttached(
                                                            "Close", typeof(bool), typeof(WindowBehaviors),
                                                            new UIPropertyMetadata(false, OnClose));

        public static void SetClose(DependencyObject target, bool value)
        {
            target.SetValue(CloseProperty, value);
        }

        private static void OnClose(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The callback runs only when the value changes, so setting true again while it is
            // already true does nothing. A false value, or an element with no window, is ignored.
            if (e.NewValue is bool && (Boolean)e.NewValue)
            {
                Window window = GetWindow(sender);
                if (window != null)
                {
                    System.Windows.Application.Current.Shutdown();
                }
            }
        }

        private static Window GetWindow(DependencyObject sender)
        {
            Window window = null;
            if (sender is Window)
                window = (Window)sender;

            if (window == null)
                window = Window.GetWindow(sender);

            return window;
        }
    }
}
