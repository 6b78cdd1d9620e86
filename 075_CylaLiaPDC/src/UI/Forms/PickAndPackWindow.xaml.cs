/*
 * Hosts a pick-and-pack view whose scroll viewer can be dragged with the right mouse button and
 * scrolled with the wheel, and it offers two MahApps dialogs. A right-button press records the
 * pointer and the current offsets and captures the mouse. While the mouse is captured, each move
 * scrolls by how far the pointer has travelled from that start point, and releasing the button
 * ends capture. The batch dialog binds a model to a custom input dialog, and the message dialog
 * turns a Yes/No answer into a bool.
 */
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI.Dialogs;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// Interaction logic for PickAndPackWindow.xaml
    /// </summary>
    public partial class PickAndPackWindow : MetroWindow
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Pointer position at the right-button press, relative to scrollViewer; the move handler
        /// measures drag distance from this point.
        /// </summary>
        private Point scrollMousePoint = new Point();

        public int DocEntry { get; set; }
        public string OprCode { get; set; }
        public int RtgOprCode{ get; set; }
        public string RscCode { get; set; }

        /// <summary>
        /// Scroll offsets taken at press time; each move adds the pointer's travel to these saved
        /// values rather than to the live offset, so repeated move events don't compound.
        /// </summary>
        private double vOff = 1;
        private double hOff = 1;


        public PickAndPackWindow()
        {
            InitializeComponent();
        }

        private void root_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Being async void, callers cannot await it, and any exception is swallowed by the empty
        /// catch. The dialog is hosted on MainWindow.PickpackWindow with model as its DataContext,
        /// and the awaited result is discarded.
        /// </summary>
        internal async void ShowBatchSelectionDialog(BatchScanningModel model)
        {
            try
            {
                MetroDialogSettings settings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                var dialog = new AskWhichItemCodeOfBatch(MainWindow.PickpackWindow, settings);
                dialog.DataContext = model;
                await DialogManager.ShowCustomInputAsync(MainWindow.PickpackWindow, "Choose bin", dialog, settings);
            }
            catch (Exception)
            {

            }
        }


        private void scrollViewer_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            scrollMousePoint = e.GetPosition(scrollViewer);
            vOff = scrollViewer.VerticalOffset;
            hOff = scrollViewer.HorizontalOffset;
            // Capture keeps move and up events coming to the viewer even when the pointer leaves
            // it, and IsMouseCaptured is what the move handler checks before scrolling.
            scrollViewer.CaptureMouse();
        }
        private void scrollViewer_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (scrollViewer.IsMouseCaptured)
            {
                // Offsets move opposite to the pointer, so content follows it: pressed at Y=200
                // with offset 300, moving to Y=150 gives 300 + (200 - 150) = 350.
                scrollViewer.ScrollToVerticalOffset(vOff + (scrollMousePoint.Y - e.GetPosition(scrollViewer).Y));
                scrollViewer.ScrollToHorizontalOffset(hOff + (scrollMousePoint.X - e.GetPosition(scrollViewer).X));
            }
        }
        private void scrollViewer_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            scrollViewer.ReleaseMouseCapture();
        }
        private void scrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Delta is positive when the wheel turns away from the user, so subtracting it scrolls
            // up; one notch of 120 shifts the offset by 120 units.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
        }



        /// <summary>
        /// Returns true only when Yes is chosen; No, dismissal or any caught exception yields
        /// false. It also sets this window's default dialog colour scheme, not just the per-dialog
        /// settings.
        /// </summary>
        internal async Task<bool> ShowMessageDialog(string msg, string title)
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented;
                MahApps.Metro.Controls.Dialogs.MetroDialogSettings mset = new MahApps.Metro.Controls.Dialogs.MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Yes,
                    NegativeButtonText = Translations.No,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                var result = await DialogManager.ShowMessageAsync(this, title, msg, MahApps.Metro.Controls.Dialogs.MessageDialogStyle.AffirmativeAndNegative, mset);
                return result == MahApps.Metro.Controls.Dialogs.MessageDialogResult.Affirmative;
            }
            catch (AggregateException ex)
            {
                // Logs the inner exception when there is one, since it carries the underlying
                // cause.
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
                return false;
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                return false;
            }
        }
    }
}
