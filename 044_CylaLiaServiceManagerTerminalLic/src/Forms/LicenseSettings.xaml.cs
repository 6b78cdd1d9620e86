/*
 * A WPF control that shows this machine's hardware key and full server name, reports whether the
 * terminal license and the plugin license are valid and when they expire, and lets the user pick a
 * license file, load it into both license clients and restart the license server service. Every
 * license call goes through the two static client fields of LicenseClientProxy, so they must be
 * assigned before the control is built; the constructor ends the process if any call fails. The
 * Filepath field links the steps: the constructor seeds it from the client, the browse handler
 * replaces it, and the load handler reads it.
 */
using CylaLia.ServiceManager.Core;
using CylaLia.ServiceManager.Localization;
using System;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using System.Drawing;

using System.IO;
using System.Net.NetworkInformation;
using System.Net;
using System.ServiceProcess;
using System.Diagnostics;
using CylaLia.ServiceManager.TerminalLicensing.Converters;

namespace CylaLia.ServiceManager.TerminalLicensing.Forms
{
/// <summary>
/// Interaction logic for LicenseSettings.xaml
/// </summary>
public partial class LicenseSettings : System.Windows.Controls.UserControl
  {
  /// <summary>
  /// Path handed to LoadLicense; an empty string makes the load button do nothing.
  /// </summary>
  private string Filepath;

  public LicenseSettings()
    {
    try
      {
      InitializeComponent();
      tbHardwareKey.Text = LicenseClientProxy.LicenseClient.GetHardwareKey();
      lInfo.Content = string.Empty;
      this.Filepath = LicenseClientProxy.LicenseClient.GetFilePath();

      tbServerName.Text = GetFQDN();

      if(LicenseClientProxy.LicenseClient.LicenseExists())
        {
        bool isvalid = LicenseClientProxy.LicenseClient.IsLicenseValid();
        bool isvalidplugin = LicenseClientProxy.LicenseClientPlugin.IsLicenseValid();
        lInfo.Content = isvalid ? GetLabelInfo(0) : GetLabelInfo(1);
        lInfo.Foreground = isvalid ? System.Windows.Media.Brushes.Black : System.Windows.Media.Brushes.Red;

        try
          {
          // The expiry is today plus the remaining days, so 30 days left shows the date 30 days
          // ahead; if DaysLeft or the date arithmetic throws, the label falls back to
          // DateTime.MaxValue, shown as 9999-12-31.
          lTrialInfo.Content = isvalid ? DaysLeftToDate(LicenseClientProxy.LicenseClient.DaysLeft()).ToString("yyyy-MM-dd") : "0";
          }
        catch (Exception)
          {
          lTrialInfo.Content = isvalid ? DateTime.MaxValue.ToString("yyyy-MM-dd") : "0";
          }

        try
          {
          lTrialPluginInfo.Content = isvalid ? DaysLeftToDate(LicenseClientProxy.LicenseClientPlugin.DaysLeft()).ToString("yyyy-MM-dd") : "0";
          }
        catch (Exception)
          {
          lTrialPluginInfo.Content = isvalid ? DateTime.MaxValue.ToString("yyyy-MM-dd") : "0";
          }
        int num = LicenseClientProxy.LicenseClientPlugin.GetNumberOfLicenses();

        // Plugin expiry labels appear only when the plugin client reports at least one license;
        // Hidden keeps their layout space.
        lTrialPlugin.Visibility = (num > 0) ? Visibility.Visible : Visibility.Hidden;
        lTrialPluginInfo.Visibility = (num > 0) ? Visibility.Visible : Visibility.Hidden;
        }
      else
        {
        lInfo.Content = GetLabelInfo(2);
        lInfo.Foreground = System.Windows.Media.Brushes.Red;
        lTrialInfo.Content = "";
        lTrialPluginInfo.Content = "";
        }
      }
    catch (Exception e)
      {
      // Any failure above, including unassigned proxy clients, shows the message with its stack
      // trace and ends the process with exit code 0.
      MessageBox.Show(String.Format("Error connecting to the license server: {0}", e.Message + e.StackTrace), "Conntection failed");
      Environment.Exit(0);
      }
    }
  private DateTime DaysLeftToDate(int daysLeft)
    {
    // A negative count yields a past date; a count beyond the DateTime range throws, which the
    // callers in the constructor catch.
    return DateTime.Now.AddDays((double)daysLeft);
    }
  /// <summary>
  /// Appends the domain only when the host name does not already contain it as a substring, so host
  /// "srv1" with domain "corp.local" gives "srv1.corp.local"; an empty domain name is always
  /// contained, so the bare host name is returned.
  /// </summary>
  public static string GetFQDN()
    {
    string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
    string hostName = Dns.GetHostName();

    string fqdn = "";
    if(!hostName.Contains(domainName))
      fqdn = hostName + "." + domainName;
    else
      fqdn = hostName;

    return fqdn;
    }
  /// <summary>
  /// Maps a status code to translated text: 0 valid, 1 not valid, 2 missing, and any other value,
  /// such as the 3 used after a failed load, "could not be loaded".
  /// </summary>
  public string GetLabelInfo(int i)
    {
    switch (i)
      {
      case 0:
        return LanguageDictionary.Current.Translate<string>("TerminalSettings_LicenseIsValid", "Text");

      case 1:
        return LanguageDictionary.Current.Translate<string>("TerminalSettings_LicenseIsNotValid", "Text");
      case 2:
        return LanguageDictionary.Current.Translate<string>("TerminalSettings_LicenseDoesNotExists", "Text");

      default:
        return LanguageDictionary.Current.Translate<string>("TerminalSettings_LicenseCouldntBeLoaded", "Text");
      }
    }
  private void OpenFolderProc(string folder)
    {
    try
      {
      // Shell execution with the "open" verb lets the system's default handler open the path;
      // failures are only logged.
      ProcessStartInfo startInfo = new ProcessStartInfo
        {
        FileName = folder,
        UseShellExecute = true,
        Verb = "open"
        };

      Process.Start(startInfo);
      }
    catch (Exception e)
      {
      ErrorLogger.LogEx(e, "");
      }
    }

  private void btnLicense_Click(object sender, RoutedEventArgs e)
    {
    if(Filepath == "")
      return;
    try
      {
      bool res = false;
      // A failed load shows the error text and returns before the plugin load and the service
      // restart.
      res = LicenseClientProxy.LicenseClient.LoadLicense(Filepath);
      if(!res)
        {
        lInfo.Content = GetLabelInfo(3);
        lInfo.Foreground = System.Windows.Media.Brushes.Red;
        lTrialInfo.Content = 0;
        return;
        }
      res = LicenseClientProxy.LicenseClient.IsLicenseValid();
      if(res)
        {
        lInfo.Foreground = System.Windows.Media.Brushes.Black;
        lInfo.Content = GetLabelInfo(0);
        lTrialInfo.Content = DaysLeftToDate(LicenseClientProxy.LicenseClient.DaysLeft()).ToString("yyyy-MM-dd");
        }
      else
        {
        lInfo.Foreground = System.Windows.Media.Brushes.Red;
        lInfo.Content = GetLabelInfo(1);
        lTrialInfo.Content = "0";
        }
      // The plugin is handled in its own try so that a plugin failure is logged and the service
      // restart still runs.
      try
        {
        bool res2 = LicenseClientProxy.LicenseClientPlugin.LoadLicense(Filepath);
        bool isvalidplugin = LicenseClientProxy.LicenseClientPlugin.IsLicenseValid();
        if(isvalidplugin)
          {
          LicencesPlugin.availablelicences = LicenseClientProxy.LicenseClientPlugin.GetNumberOfAvailableLicenses();


          lTrialPluginInfo.Content = isvalidplugin ? DaysLeftToDate(LicenseClientProxy.LicenseClientPlugin.DaysLeft()).ToString("yyyy-MM-dd") : "0";
          int num = LicenseClientProxy.LicenseClientPlugin.GetNumberOfLicenses();

          lTrialPlugin.Visibility = (num > 0) ? Visibility.Visible : Visibility.Hidden;
          lTrialPluginInfo.Visibility = (num > 0) ? Visibility.Visible : Visibility.Hidden;
          }
        AssignLicenses.Instance().ShowInfoLics();
        AssignLicensesPlugin.Instance().ShowInfoLics();
        }
      catch (Exception ex)
        {
        ErrorLogger.LogEx(ex, "");
        }
      // Only the text box is cleared; Filepath keeps the loaded path, so another click reloads the
      // same file.
      tbLicenceLocation.Text = "";
      AssignLicensesPlugin.shallrestart = true;

      // Stop and start share one 6000 ms budget, measured with Environment.TickCount: if stopping
      // takes 2500 ms, starting gets the remaining 3500 ms. If stopping fails or times out, the
      // outer catch logs the exception and the service is not started again.
      ServiceController service = new ServiceController("CylaLia License Server");
      var timeoutMilliseconds = Environment.TickCount;
      var timeout = TimeSpan.FromMilliseconds(6000);

      service.Stop();
      service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
      var ticks = Environment.TickCount;

      // count the rest of the timeout
      timeout = TimeSpan.FromMilliseconds(6000 - (ticks - timeoutMilliseconds));

      service.Start();
      service.WaitForStatus(ServiceControllerStatus.Running, timeout);
      }
    catch (Exception ex)
      {
      ErrorLogger.LogEx(ex, "");
      }
    }

  private void btnBrowse_Click(object sender, RoutedEventArgs e)
    {
    try
      {
      OpenFileDialog fileDialog = new OpenFileDialog();
      fileDialog.InitialDirectory = @"C:\";
      fileDialog.Title = "Browse licencse.";

      fileDialog.CheckFileExists = true;
      fileDialog.CheckPathExists = true;

      fileDialog.DefaultExt = "txt";
      fileDialog.Filter = "Text|*.txt|All|*.*";
      // Index 2 selects the "All" filter, so any file type is listed at first.
      fileDialog.FilterIndex = 2;
      fileDialog.RestoreDirectory = true;

      fileDialog.ReadOnlyChecked = true;
      fileDialog.ShowReadOnly = true;

      bool? userClickedOK = fileDialog.ShowDialog();

      // Process input if the user clicked OK.
      if(userClickedOK == true)
        {
        tbLicenceLocation.Text = fileDialog.FileName;
        }
      // Runs even when the dialog is cancelled, so Filepath takes whatever the text box holds;
      // after a load has cleared it, cancelling sets Filepath to "" and disables loading.
      this.Filepath = tbLicenceLocation.Text;
      }
    catch (Exception ex)
      {
      ErrorLogger.LogEx(ex, "");
      }
    }
  /// <summary>
  /// Returns the trimmed second ';'-separated field of the file's last line; a missing file, an
  /// empty file or a last line with no ';' gives "".
  /// </summary>
  private String getVersionFromHistory()
    {
    string localPath = @"C:\ProgramData\CylaLia\License Server\ServerData\VersionHistory.dat";
    if(File.Exists(localPath))
      {
      string[] lines = File.ReadAllLines(localPath);
      if(lines.Length == 0)
        return "";
      string lastLines = lines[lines.Length - 1];
      string[] lastLinesArr = lastLines.Split(new char[] { ';' });
      if(lastLinesArr.Length > 1)
        {
        // First element = date, second - version i.e: SetVersion = 1.0.057, date = 2018-01-17
        return lastLinesArr[1].Trim();
        }
      }
    return "";

    }
  private void btnCopy_Click(object sender, RoutedEventArgs e)
    {
    // The three values are joined with carriage returns for pasting into a support request.
    Clipboard.SetText(String.Format("Full Server Name: {0}\rTerminal License Key: {1}\rCylaLia License Server: {2}", tbServerName.Text, tbHardwareKey.Text, getVersionFromHistory()));
    }
  }
}

namespace CylaLia.ServiceManager.TerminalLicensing
{
/// <summary>
/// Holds the two license clients that every part of this terminal licensing UI calls; both stay
/// null until assigned.
/// </summary>
public static class LicenseClientProxy
  {
  public static License.Client.LicenseServiceWmsPdcClient LicenseClient;
  public static License.Client.LicenseServicePluginClient LicenseClientPlugin;
  }
}

namespace CylaLia.ServiceManager.TerminalLicensing.Converters
{
internal class TerminalNameConverter : System.Windows.Data.IValueConverter
  {
  /// <summary>
  /// Strips a trailing "\wms" or "\pdc", compared without regard to case, so "HOST\WMS" becomes
  /// "HOST"; the suffix is always 4 characters long. A null value throws at EndsWith.
  /// </summary>
  public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
    string s = (string)value;
    if(s.EndsWith("\\wms", StringComparison.InvariantCultureIgnoreCase) || s.EndsWith("\\pdc", StringComparison.InvariantCultureIgnoreCase))
      {
      return s.Substring(0, s.Length - 4);
      }
    else
      {
      return s;
      }
    }
  public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
    // The conversion is one-way; nothing is converted back.
    return null;
    }
  }
}
