/*
 * Sets up the WPF application at startup. It registers class-wide handlers that open the Windows
 * on-screen keyboard when a text input gets focus on a touch-screen terminal and kill it when
 * focus is lost. The same handlers select a text box's whole text on focus or first click, and any
 * touch or mouse-down on a control restarts the auto-logout timers. Startup also caps the default
 * animation frame rate, applies the saved theme, logs every first-chance exception and sets the
 * process-wide server certificate check.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using MahApps.Metro;
using NLog;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.Properties;

namespace CylaLia.PDC
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : System.Windows.Application
	{
		private static Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The cmd launcher from the last 32-bit keyboard launch; CloseCMDProcess matches running
		/// cmd processes against its Id.
		/// </summary>
		private Process oskLauncherProcess;

		protected override void OnStartup(StartupEventArgs e)
		{
			// Class handlers fire for every instance of the type in every window, so no view has
			// to wire these up itself.
			EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotFocusEvent, new RoutedEventHandler(ShowOnScreenKeybourd));
			EventManager.RegisterClassHandler(typeof(PasswordBox), UIElement.GotFocusEvent, new RoutedEventHandler(ShowOnScreenKeybourd));
			EventManager.RegisterClassHandler(typeof(TextBlock), UIElement.GotFocusEvent, new RoutedEventHandler(ShowOnScreenKeybourd));
			EventManager.RegisterClassHandler(typeof(TextBox), UIElement.LostFocusEvent, new RoutedEventHandler(ShowOnScreenKeybourdClose));
			EventManager.RegisterClassHandler(typeof(PasswordBox), UIElement.LostFocusEvent, new RoutedEventHandler(ShowOnScreenKeybourdClose));
			EventManager.RegisterClassHandler(typeof(TextBlock), UIElement.LostFocusEvent, new RoutedEventHandler(ShowOnScreenKeybourdClose));
			EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectText));
			EventManager.RegisterClassHandler(typeof(TextBox), UIElement.PreviewMouseDownEvent, new RoutedEventHandler(TextBox_PreviewMouseDown));
			EventManager.RegisterClassHandler(typeof(Control), UIElement.TouchDownEvent, new RoutedEventHandler(OnGlobalMouseClick));
			EventManager.RegisterClassHandler(typeof(Control), Mouse.MouseDownEvent, new RoutedEventHandler(OnGlobalMouseClick));

			// Timelines that set no DesiredFrameRate of their own now run at 20 frames per second
			// instead of the WPF default.
			Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof(Timeline), new FrameworkPropertyMetadata { DefaultValue = 20 });

			ThemeManager.ChangeAppStyle(Current, ThemeManager.GetAccent(Settings.Default.Color), ThemeManager.GetAppTheme(Settings.Default.Theme));

			// This fires for every thrown exception, even ones caught later, so it logs only at
			// Trace level.
			AppDomain.CurrentDomain.FirstChanceException += (object sender, FirstChanceExceptionEventArgs eventArgs) =>
			{
				logger.Log(LogLevel.Trace, "Unhandled Exception: " + eventArgs.Exception.Message, eventArgs.Exception);
			};

			// Applies to all ServicePointManager-based connections in the process and accepts a
			// server certificate only when the validation reported no SSL policy errors.
			ServicePointManager.ServerCertificateValidationCallback = (object certificateSender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) =>
			{
				return sslPolicyErrors == SslPolicyErrors.None;
			};

			// The terminal's barcode scanner, a keyboard wedge (053): MainWindow_Loaded attaches the model's BarcodeScan to
			// it and BaseModel.SetScannerKey feeds it the window's typed characters. Its start and end codes are STX and ETX,
			// which the suite's other users of 053 take when nothing else is set (083's ScannerConfig).
			BaseModel.MainBarcodeScanner = new CylaLia.Scanner.USBKeyboardEmulation.USBKeyboardEmulation(2, 3);

			base.OnStartup(e);
		}

		private void OnGlobalMouseClick(object sender, RoutedEventArgs e)
		{
			// Both timers must exist; stopping and starting each one restarts its countdown, so
			// any touch or click postpones both the auto-logout and its warning.
			if (EmployeePanelModel.AutoLogOutTimer != null && EmployeePanelModel.AutoLogOutWarningTimer != null)
			{
				EmployeePanelModel.AutoLogOutTimer.Stop();
				EmployeePanelModel.AutoLogOutTimer.Start();
				EmployeePanelModel.AutoLogOutWarningTimer.Stop();
				EmployeePanelModel.AutoLogOutWarningTimer.Start();
			}
		}

		protected override void OnLoadCompleted(NavigationEventArgs e)
		{
			base.OnLoadCompleted(e);
			// Attached only once loading completes; the handler logs but does not set Handled, so
			// WPF's default handling still follows.
			DispatcherUnhandledException += App_DispatcherUnhandledException;
		}

		private void ShowOnScreenKeybourdClose(object sender, RoutedEventArgs e)
		{
			try
			{
				if (BaseModel.Configuration != null && BaseModel.Configuration.TouchScreen)
				{
					// Kills every process named osk, including keyboards not started by this app.
					Process[] oskProcesses = Process.GetProcessesByName("osk");
					if (oskProcesses != null)
					{
						foreach (Process oskProcess in oskProcesses)
						{
							oskProcess.Kill();
						}
					}
				}
			}
			catch (Exception ex)
			{
				logger.Log(LogLevel.Fatal, ex.Message, ex);
			}
		}

		private void ShowOnScreenKeybourd(object sender, RoutedEventArgs e)
		{
			try
			{
				if (BaseModel.Configuration != null && BaseModel.Configuration.TouchScreen)
				{
					// Queued at Background priority, so the launch runs only after higher-priority
					// dispatcher work, such as the focus change itself, has finished.
					Dispatcher.BeginInvoke(new Action(() =>
					{
						StartOSK();
					}), DispatcherPriority.Background);
				}
			}
			catch (Exception ex)
			{
				logger.Log(LogLevel.Fatal, ex.Message, ex);
			}
		}

		private void StartOSK()
		{
			try
			{
				if (Environment.Is64BitProcess)
				{
					Process.Start("osk.exe");
				}
				else
				{
					// Under Windows file system redirection a 32-bit process cannot reach the
					// 64-bit System32 directly; the Sysnative alias does, so osk is launched
					// through that cmd.
					string windowsFolder = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).FullName;
					oskLauncherProcess = Process.Start(new ProcessStartInfo
					{
						FileName = Path.Combine(windowsFolder, "Sysnative", "cmd.exe"),
						Arguments = "/c osk.exe",
						WindowStyle = ProcessWindowStyle.Minimized
					});
					CloseCMDProcess();
				}
			}
			catch (Exception ex)
			{
				logger.Log(LogLevel.Fatal, ex.Message, ex);
			}
		}

		private void CloseCMDProcess()
		{
			Process[] oskProcesses = null;
			// Blocks this thread, polling until the first osk process found has a main window,
			// before the launcher is closed.
			while (oskProcesses == null || oskProcesses.Length == 0 || oskProcesses[0].MainWindowHandle == IntPtr.Zero)
			{
				oskProcesses = Process.GetProcessesByName("osk");
			}

			Process[] cmdProcesses = Process.GetProcessesByName("cmd");
			if (cmdProcesses != null)
			{
				foreach (Process cmdProcess in cmdProcesses)
				{
					// Only the cmd whose Id matches the launcher is killed; other cmd processes
					// are left running.
					if (oskLauncherProcess != null && cmdProcess.Id == oskLauncherProcess.Id)
					{
						cmdProcess.Kill();
					}
				}
			}
		}

		private void SelectText(object sender, RoutedEventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			// SelectAll is deferred until the current focus event has finished, so selecting the
			// text does not happen while focus is still being processed.
			textBox.Dispatcher.BeginInvoke(new Action(() =>
			{
				textBox.SelectAll();
			}));
		}

		private void TextBox_PreviewMouseDown(object sender, RoutedEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			// Only the first click on an unfocused box focuses it and selects all; marking the
			// event handled stops that click from placing the caret. Later clicks behave normally.
			if (!textBox.IsFocused)
			{
				// Invoke runs synchronously on the dispatcher thread, so Handled is set before
				// this handler returns.
				textBox.Dispatcher.Invoke(new Action(() =>
				{
					textBox.Focus();
					textBox.SelectAll();
					e.Handled = true;
				}));
			}
		}

		private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			logger.Log(LogLevel.Fatal, e.Exception.Message, e.Exception);
		}
	}
}
