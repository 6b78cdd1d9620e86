using System;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// The auto log-out warning: counts down from the given seconds; at zero it answers "AutoLogOut", cancel answers null.
    /// </summary>
    public partial class CountDownDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public CountDownDialog(MetroWindow parentWindow, MetroDialogSettings settings, int seconds)
            : base(parentWindow, settings)
        {
            InitializeComponent();
            Seconds = seconds;
        }

        public int Seconds { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            // Call this once per dialog, because each call adds another Tick handler and the count
            // would drop faster.
            timer.Tick += (s, e) =>
            {
                Seconds--;
                Counter.Text = Seconds.ToString();
                // The test is <= 0 so that a start of 0 or less still ends on the first tick. From
                // 3 the display shows 3, 2, 1, 0 and answers after three seconds.
                if (Seconds <= 0)
                {
                    timer.Stop();
                    result.TrySetResult("AutoLogOut");
                }
            };
            Dispatcher.Invoke(new Action(() => { Counter.Text = Seconds.ToString(); timer.Start(); }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult("AutoLogOut");
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            // The timer is stopped so it no longer ticks once the dialog is cancelled.
            timer.Stop();
            result.TrySetResult(null);
        }

        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so the handler can set Counter.Text directly.
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
    }
}
