/*
 * Defines an attached bool property, Close, which can be set on a window or on any element inside
 * one. Setting it to true shuts down the whole application. Setting it to false does nothing.
 */
using System.Windows;

namespace CylaLia.ServiceManager.LicenseServerSettings
{
    public class WindowBehaviors
    {
        /// <summary>
        /// The default is false, so the callback runs when the value first changes to true.
        /// </summary>
        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached("Close", typeof(bool), typeof(WindowBehaviors),
                new UIPropertyMetadata(false, OnClose));

        public static void SetClose(DependencyObject target, bool value)
        {
            target.SetValue(CloseProperty, value);
        }

        private static void OnClose(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // A change back to false, or a non-bool value, is ignored.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                var window = GetWindow(sender);
                // GetWindow returns null for an element that is not hosted in a window, and then
                // nothing happens.
                if (window != null)
                {
                    Application.Current.Shutdown();
                }
            }
        }

        private static Window GetWindow(DependencyObject sender)
        {
            Window window = null;
            // The sender is used when it is itself a Window. Otherwise Window.GetWindow finds the
            // window that hosts it.
            if (sender is Window) window = (Window)sender;
            if (window == null) window = Window.GetWindow(sender);

            return window;
        }
    }

}
