/*
 * The main window sets its taskbar icon from an embedded resource when it is built. Its close
 * button checks two ServerSettings flags. If either is set, the user is asked to confirm leaving
 * with unsaved settings. Any answer but Yes keeps the window open. Otherwise, and whenever neither
 * flag is set, the whole application shuts down. Prompt text comes from the current
 * LanguageDictionary.
 */
using CylaLia.ServiceManager.LicenseServerSettings.Forms;
using CylaLia.ServiceManager.LicenseServerSettings.Properties;
using CylaLia.ServiceManager.Localization;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Dynamic;
using Microsoft.Win32;


namespace CylaLia.ServiceManager.LicenseServerSettings
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        //variable for Virgin
        public static bool isvirgin = false;

        public MainWindow()
        {
            InitializeComponent();
            this.ShowInTaskbar = true;
            // WPF cannot use a System.Drawing.Icon directly, so it is drawn to a Bitmap and turned
            // into an ImageSource through a GDI HBITMAP handle.
            System.Drawing.Icon i = CylaLia.ServiceManager.LicenseServerSettings.Properties.Resources.CTBox;
            Bitmap bmp = i.ToBitmap();
            IntPtr hBitmap = bmp.GetHbitmap();
            ImageSource source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            this.Icon = source;

            dynamic terminalData = new ExpandoObject();
            List<Licences> licenceList= new List<Licences>();
        }


        private void AssignLicenses_Loaded(object sender, RoutedEventArgs e)
        {
        


        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            

        }

        private void button_close_Click(object sender, RoutedEventArgs e)
        {
            // Either flag being true is taken as a sign of unsaved changes.
            if (ServerSettings.Instance().SettingsEnable || ServerSettings.Instance().LogEnable)
            {
                MessageBoxResult result = MessageBox.Show(LanguageDictionary.Current.Translate<string>("UnsavedSettings", "Text"), LanguageDictionary.Current.Translate<string>("Confirmation", "Text"), MessageBoxButton.YesNo);
                // Yes falls through to the shutdown below. No returns early and the application
                // keeps running.
                if (result == MessageBoxResult.Yes)
                {

                }
                else
                {
                    return;
                }
            }
            // Shutdown ends the whole application, not just this window.
            System.Windows.Application.Current.Shutdown();
        }
    }
}
