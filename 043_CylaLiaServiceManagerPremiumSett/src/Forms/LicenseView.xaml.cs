/*
 * Shows the current premium license state and lets the user load a new license file. The
 * constructor reads the hardware key, days left, permitted versions, company and validity from a
 * PremiumLicenseManager created with the view. It stores them in notifying properties and writes
 * them into named text blocks. One button picks a file with a dialog and keeps its path. A second
 * button loads that kept path through the same manager instance, so a file must be browsed before
 * saving can load anything.
 */
using CylaLia.LicenseServer.API.Managers.Premium;
using CylaLia.License.Data.Models.Premium;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using CylaLia.ServiceManager.Core;

namespace CylaLia.ServiceManager.PremiumSettings.Forms
{
    /// <summary>
    /// Interaction logic for LicenseView.xaml
    /// </summary>
    public partial class LicenseView : UserControl, INotifyPropertyChanged
    {
        private string LicFilepath;
        private string changelabel;

        private string status;

        public string ChangeLabel
        {
            get { return changelabel; }
            set
            {
                changelabel = value;
                NotifyPropertyChanged("ChangeLabel");
            }
        }

        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                NotifyPropertyChanged("Status");
            }
        }

        private int daysleft;

        public int DaysLeft
        {
            get { return daysleft; }
            set
            {
                daysleft = value;
                NotifyPropertyChanged("DaysLeft");
            }
        }

        private string company;

        public string Company
        {
            get { return company; }
            set
            {
                company = value;
                NotifyPropertyChanged("Company");
            }
        }

        private string companynip;

        public string CompanyNIP
        {
            get { return companynip; }
            set
            {
                companynip = value;
                NotifyPropertyChanged("CompanyNIP");
            }
        }

        private string hardwarekey;

        public string HardwareKey
        {
            get { return hardwarekey; }
            set
            {
                hardwarekey = value;
                NotifyPropertyChanged("HardwareKey");
            }
        }

        private string info;

        public string Info
        {
            get { return info; }
            set
            {
                info = value;
                NotifyPropertyChanged("Info");
            }
        }

        private List<string> versions;

        public List<string> Versions
        {
            get { return versions; }
            set
            {
                versions = value;
                NotifyPropertyChanged("Versions");
            }
        }

        /// <summary>
        /// For a list of "1.0" and "2.0" this gives "1.0, 2.0"; an empty list gives an empty
        /// string, and a null list makes string.Join throw.
        /// </summary>
        public string VersionsString => string.Join(", ", Versions);
        /// <summary>
        /// A company "A" with NIP "123" gives "A, 123"; a null part becomes empty, leaving the bare
        /// separator.
        /// </summary>
        public string CompanyString => this.Company + ", " + CompanyNIP;

        /// <summary>
        /// One manager per view; the constructor reads from it and the save handler loads into the
        /// same instance.
        /// </summary>
        private PremiumLicenseManager manager = new PremiumLicenseManager();

        public LicenseView()
        {
            InitializeComponent();

            HardwareKey = manager.GetHardwareKey;
            DaysLeft = manager.DaysLeft;
            Versions = manager.GetLegalVersions;
            PremiumCompany company = manager.GetCompany;
            Company = company.CompanyName;
            CompanyNIP = company.CompanyNIP;
            // Validity is checked against the version carried by the company record.
            bool isValid = manager.IsValid(company.CompanyVersion);
            bool isTrial = manager.IsTrial;
            // Trial mode takes precedence, so a valid or invalid status is shown only when the
            // license is not a trial.
            if (isTrial)
                Status = "Trial Mode";
            else if (isValid)
                status = "License is Valid";
            else
                status = "License is Invalid";

            // The text blocks are filled directly from the values read above.
            tbCompany.Text = CompanyString;
            tbDaysleft.Text = DaysLeft.ToString();
            tbHardwareKey.Text = HardwareKey;
            tbVersions.Text = VersionsString;
            tbStatus.Text = Status;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = "C:\\";
            openFileDialog.Title = "Browse licencse.";
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.DefaultExt = "txt";
            openFileDialog.Filter = "Text|*.txt|All|*.*";
            // FilterIndex is 1-based, so 2 preselects the All (*.*) entry.
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.ReadOnlyChecked = true;
            openFileDialog.ShowReadOnly = true;
            // The dialog's result is not checked; a cancelled dialog leaves FileName empty, which
            // the next line treats as no choice.
            openFileDialog.ShowDialog();
            if (openFileDialog.FileName == "") return;
            LicFilepath = openFileDialog.FileName;
            // The path is kept whether or not the file exists; this check only sets the label, and
            // the save handler checks again.
            if (File.Exists(LicFilepath))
                lChangeLabel.Content = "OK";
            else
                lChangeLabel.Content = "Not Found";
        }

        private void ButtonSave(object sender, RoutedEventArgs e)
        {
            try
            {
                // File.Exists returns false for a null path, so pressing save before browsing
                // reports "Wrong file" instead of throwing.
                if (File.Exists(LicFilepath))
                {
                    // Any exception thrown while loading is caught below, shown as a generic
                    // message and logged.
                    manager.LoadLicenseFile(LicFilepath);
                    lInfo.Content = "License loaded successfully";
                }
                else
                {
                    lInfo.Content = "Wrong file";
                }
            }
            catch (Exception ex)
            {
                lInfo.Content = "Error loading license";
                ErrorLogger.LogEx(ex, "");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name; when there are no subscribers it does
        /// nothing.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
