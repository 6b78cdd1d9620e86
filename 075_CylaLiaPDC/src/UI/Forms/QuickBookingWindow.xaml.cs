/*
 * Window with two combo boxes, CmbFrom and CmbTo, that narrow their item lists as the user types.
 * Each key-up replaces the default view's filter and refreshes it, so the list reflects the
 * current text.
 */
using CylaLia.PDC.Data.Model;
using MahApps.Metro.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// Interaction logic for QuickBookingWindow.xaml
    /// </summary>
    public partial class QuickBookingWindow : MetroWindow
    {

        public QuickBookingWindow()
        {
            InitializeComponent();
        }

        private void Cmb_KeyUp(object sender, KeyEventArgs e)
        {
            // Any exception, such as the null view returned when ItemsSource is unset, is
            // swallowed, so typing never fails.
            try {
                CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(CmbFrom.ItemsSource);
                view.Filter = o =>
                {
                    int did;
                    // Text that is empty or not an integer shows every item; otherwise an item
                    // stays when its DocNumber's digits contain the typed text, e.g. "12" keeps
                    // 4123 and drops 4521.
                    if (string.IsNullOrEmpty(CmbFrom.Text) || !int.TryParse(CmbFrom.Text, out did)) return true;
                    if ((o as MorNumber).DocNumber.ToString().Contains(CmbFrom.Text)) return true;
                    return false;
                };
                view.Refresh();
            }
            catch {}
        }

        private void CmbTo_KeyUp(object sender, KeyEventArgs e)
        {
            try {
                // Same filtering as CmbFrom, applied to CmbTo's own list and text.
                CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(CmbTo.ItemsSource);
                view.Filter = o =>
                {
                    int did;
                    if (string.IsNullOrEmpty(CmbTo.Text) || !int.TryParse(CmbTo.Text, out did)) return true;
                    if ((o as MorNumber).DocNumber.ToString().Contains(CmbTo.Text)) return true;
                    return false;
                };
                view.Refresh();
            }
            catch {}
        }
    }
}
