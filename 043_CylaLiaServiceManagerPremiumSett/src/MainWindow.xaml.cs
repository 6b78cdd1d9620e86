/*
 * Sets up the main Metro-styled window. It is shown in the taskbar, and its icon is built from a
 * bitmap resource by taking a GDI bitmap handle and wrapping it as a WPF image source. The close
 * button shuts down the whole application, not just this window.
 */
using CylaLia.ServiceManager.PremiumSettings.Properties;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CylaLia.ServiceManager.PremiumSettings
{
    /// <summary>
    /// Logika interakcji dla klasy MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        public MainWindow()
        {
            InitializeComponent();

            this.ShowInTaskbar = true;

            var bitMap = Properties.Resources.CT_Box;
            IntPtr hBitmap = bitMap.GetHbitmap();
            // Int32Rect.Empty converts the whole bitmap, and IntPtr.Zero means no palette is
            // passed.
            ImageSource source = Imaging.CreateBitmapSourceFromHBitmap(
                                  hBitmap,
                                  IntPtr.Zero,
                                  Int32Rect.Empty,
                                  BitmapSizeOptions.FromEmptyOptions());

            this.Icon = source;
        }

        #region EVENTS

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void button_close_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        #endregion EVENTS
    }
}
