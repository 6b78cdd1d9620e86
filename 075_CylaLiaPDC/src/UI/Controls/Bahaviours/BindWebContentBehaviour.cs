/*
 * Shows an HTML string in a WinForms WebBrowser hosted by a WindowsFormsHost and hands link clicks
 * to the system instead of navigating in place.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CylaLia.PDC.UI.Controls.Bahaviours
{
    public static class BindWebContentBehaviour
    {
        public static readonly DependencyProperty WebContentProperty =
    DependencyProperty.RegisterAttached(
    "WebContent", typeof(string), typeof(BindWebContentBehaviour),
    new PropertyMetadata(string.Empty, WebContentChanged));

        public static string GetWebContent(DependencyObject obj)
        {
            return (string)obj.GetValue(WebContentProperty);
        }

        public static void SetWebContent(DependencyObject obj, string value)
        {
            obj.SetValue(WebContentProperty, value);
        }

        private static void WebContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WindowsFormsHost host = d as WindowsFormsHost;
            WebBrowser wb = host.Child as WebBrowser;
            // Detaching before and reattaching after keeps exactly one Navigating handler, however
            // often the content changes.
            wb.Navigating -= Wb_Navigating;
            wb.DocumentText = e.NewValue as string;
            wb.Navigating += Wb_Navigating;
        }

        /// <summary>
        /// Every navigation is cancelled. Only absolute http or https URLs are passed to
        /// Process.Start, so a mailto or relative link does nothing.
        /// </summary>
        private static void Wb_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            Uri url = e.Url;
            if (url != null && url.IsAbsoluteUri &&
                (url.Scheme == Uri.UriSchemeHttp || url.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(url.ToString());
            }
            e.Cancel = true;

        }


    }
}
