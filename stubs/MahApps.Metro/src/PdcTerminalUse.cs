// Compile-only stand-in for the MahApps.Metro members the PDC terminal (075) calls: the Dialogs namespace
// (BaseMetroDialog, MetroDialogSettings, DialogManager with the terminal's ShowCustomInputAsync, the progress
// controller), TextBoxHelper.Watermark and ThemeManager. WPF does not run here, so none of it runs.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MetroDialogColorScheme { Theme = 0, Accented = 1, Inverted = 2 }

    public enum MessageDialogStyle { Affirmative = 0, AffirmativeAndNegative = 1, AffirmativeAndNegativeAndSingleAuxiliary = 2, AffirmativeAndNegativeAndDoubleAuxiliary = 3 }

    public enum MessageDialogResult { Canceled = -1, Negative = 0, Affirmative = 1, FirstAuxiliary = 2, SecondAuxiliary = 3 }

    public class MetroDialogSettings
    {
        public MetroDialogColorScheme ColorScheme { get; set; }
        public string AffirmativeButtonText { get; set; } = "OK";
        public string NegativeButtonText { get; set; } = "Cancel";
        public string FirstAuxiliaryButtonText { get; set; }
        public bool AnimateShow { get; set; } = true;
        public bool AnimateHide { get; set; } = true;
        // The milliseconds after which the dialog closes itself (the terminal sets it in ms).
        public int? AutoCloseDialogAfter { get; set; }
    }

    public class BaseMetroDialog : ContentControl
    {
        public BaseMetroDialog() { }
        public BaseMetroDialog(MetroWindow owningWindow, MetroDialogSettings settings) { OwningWindow = owningWindow; DialogSettings = settings ?? new MetroDialogSettings(); }
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(BaseMetroDialog));
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public MetroDialogSettings DialogSettings { get; private set; } = new MetroDialogSettings();
        protected MetroWindow OwningWindow { get; private set; }
        public Task WaitUntilUnloadedAsync() => Task.FromResult(0);
        // The terminal's custom input dialogs answer through this (DialogManager.ShowCustomInputAsync).
        public virtual Task<object> WaitForButtonPressAsync() => Task.FromResult<object>(null);
    }

    public class ProgressDialogController
    {
        public bool IsOpen { get; private set; } = true;
        public event EventHandler Closed;
        public void SetIndeterminate() { }
        public void SetMessage(string message) { }
        public Task CloseAsync() { IsOpen = false; Closed?.Invoke(this, EventArgs.Empty); return Task.FromResult(0); }
    }

    public static class DialogManager
    {
        /// <summary>
        /// Unlike MahApps.Metro, which shows the dialog and gives back the pressed button, every
        /// dialog call here throws NotSupportedException.
        /// </summary>
        public static Task<MessageDialogResult> ShowMessageAsync(this MetroWindow window, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
            => throw new NotSupportedException("MahApps.Metro is not served here; WPF does not run.");
        public static Task<ProgressDialogController> ShowProgressAsync(this MetroWindow window, string title, string message, bool isCancelable = false, MetroDialogSettings settings = null)
            => throw new NotSupportedException("MahApps.Metro is not served here; WPF does not run.");
        public static Task ShowMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog, MetroDialogSettings settings = null)
            => throw new NotSupportedException("MahApps.Metro is not served here; WPF does not run.");
        public static Task HideMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog, MetroDialogSettings settings = null)
            => throw new NotSupportedException("MahApps.Metro is not served here; WPF does not run.");
        public static Task<object> ShowCustomInputAsync(this MetroWindow window, string title, BaseMetroDialog dialog, MetroDialogSettings settings = null)
            => throw new NotSupportedException("MahApps.Metro is not served here; WPF does not run.");
    }
}

namespace MahApps.Metro.Controls
{
    public static class TextBoxHelper
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.RegisterAttached("Watermark", typeof(string), typeof(TextBoxHelper));
        public static string GetWatermark(DependencyObject obj) => (string)obj.GetValue(WatermarkProperty);
        public static void SetWatermark(DependencyObject obj, string value) => obj.SetValue(WatermarkProperty, value);
    }
}

namespace MahApps.Metro
{
    public class Accent { public string Name { get; set; } }

    public class AppTheme { public string Name { get; set; } }

    public static class ThemeManager
    {
        /// <summary>
        /// Any name gives an accent here, while MahApps.Metro returns null for an accent name it
        /// does not know.
        /// </summary>
        public static Accent GetAccent(string accentName) => new Accent { Name = accentName };
        public static AppTheme GetAppTheme(string appThemeName) => new AppTheme { Name = appThemeName };
        /// <summary>
        /// This changes nothing, unlike MahApps.Metro, which swaps the application's theme
        /// resources.
        /// </summary>
        public static void ChangeAppStyle(Application app, Accent newAccent, AppTheme newTheme) { }
        public static Tuple<AppTheme, Accent> DetectAppStyle(Application app) => Tuple.Create(new AppTheme(), new Accent());
    }
}
