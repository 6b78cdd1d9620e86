/*
 * Shows the terminal users from TerminalUsersFactory in a DataGrid through a filtered
 * ListCollectionView and writes edits back to a TerminalUsers.txt file. Setting FilterString
 * refreshes the view, and Filter keeps the rows whose EmployeeName or SapName contains that text.
 * The edit handlers copy each new text, password or check state into the selected WpfTerminalUser
 * between EditItem and CommitEdit, and they set EnableUpdate. The update button clears the filter
 * and rewrites the file from the grid rows. It then has the factory update, rebuilds the view, and
 * asks the license client to clear and reinitialize its terminals.
 */
using CylaLia.License.Client;
using CylaLia.ServiceManager.Core;
using CylaLia.ServiceManager.TerminalLicensing.Models;
using NLog;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CylaLia.ServiceManager.TerminalLicensing.Forms
{
    /// <summary>
    /// Interaction logic for TerminalUsers.xaml
    /// </summary>
    public partial class TerminalUsers : UserControl, INotifyPropertyChanged
    {
        private static Logger log = LogManager.GetLogger("CTLicenseServer");

        public bool EnableUpdate
        {
            get { return (bool)GetValue(EnableUpdateProperty); }
            set { SetValue(EnableUpdateProperty, value); }
        }

        /// <summary>
        /// Registered with default metadata, so EnableUpdate starts false. The edit, add and remove
        /// handlers set it true, and btnUpdate_Click sets it back to false.
        /// </summary>
        public static DependencyProperty EnableUpdateProperty = DependencyProperty.Register("EnableUpdate", typeof(bool), typeof(TerminalUsers));

        /// <summary>
        /// Per-instance lock held while btnUpdate_Click writes the file and reloads the view.
        /// </summary>
        object objectlock = new object();

        public TerminalUsers()
        {
            this.InitializeComponent();
            TUS = new TerminalUsersFactory();
            // The view wraps the list that GetUsers returns, so adds and removes made through the
            // view change that list.
            view = new ListCollectionView(TUS.GetUsers() as System.Collections.IList);
            view.Filter = Filter;
            this.ggg.DataContext = this;
            this.dgUsers.DataContext = view;
            this.dgUsers.ItemsSource = view;
            // Each constructed control replaces the static instance, so Instance() returns the
            // most recently built one.
            instance = this;
        }

        private static TerminalUsers instance;

        /// <summary>
        /// Creates a control only when none has been constructed yet, whether through this method
        /// or directly.
        /// </summary>
        public static TerminalUsers Instance()
        {
            if (instance == null)
                instance = new TerminalUsers();
            return instance;
        }

        private ListCollectionView view;

        public System.Collections.IEnumerable UsersView
        {
            get
            {
                return this.view;
            }
        }

        TerminalUsersFactory TUS;

        private string _filterString;

        public string FilterString
        {
            get
            {
                return _filterString;
            }
            set
            {
                _filterString = value;
                NotifyPropertyChanged("FilterString");
                FilterCollection();
            }
        }

        /// <summary>
        /// Items that are not WpfTerminalUser are hidden. With filter "ann", "Joanna" is kept but
        /// "Anna" is not, because Contains compares case-sensitively; an empty filter keeps every
        /// user.
        /// </summary>
        public bool Filter(object obj)
        {
            var term = obj as WpfTerminalUser;
            if (term != null)
            {
                if (!string.IsNullOrEmpty(_filterString))
                {
                    return (term.EmployeeName).Contains(_filterString) || (term.SapName).Contains(_filterString);
                }
                else
                    return true;
            }
            else
                return false;
        }

        private void FilterCollection()
        {
            // view is still null until the constructor assigns it after InitializeComponent, so an
            // earlier set only stores the text.
            if (view != null)
            {
                this.view.Refresh();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.EnableUpdate = false;
                // Captured so the same row position can be selected again after the view is
                // rebuilt.
                int selectedIndex = dgUsers.SelectedIndex;
                // The filter is saved and cleared so every user is in the grid, because the loop
                // below reads rows by index from dgUsers.Items.
                var tmpFilter = FilterString;
                FilterString = string.Empty;
                string filepath = Path.Combine(LicenseClientProxy.LicenseClient.GetLicenseTerminalsFolderPath(), "TerminalUsers.txt");
                lock (objectlock)
                {
                    File.WriteAllText(filepath, "");
                    using (StreamWriter sw = new StreamWriter(filepath))
                    {
                        for (int i = 0; i < this.view.Count; i++)
                        {
                            // Rows with an empty EmployeeName or SapName are not written, so they
                            // are gone after the reload from the factory.
                            if (dgUsers.Items.GetItemAt(i) is WpfTerminalUser)
                            {
                                WpfTerminalUser u = (WpfTerminalUser)dgUsers.Items.GetItemAt(i);
                                if (string.IsNullOrEmpty(u.EmployeeName))
                                    continue;
                                if (string.IsNullOrEmpty(u.SapName))
                                    continue;


                                // The three secret fields are handled the same way. The raw
                                // lower-case field is compared with the fixed marker string;
                                // unless it matches, the value is passed to CryptorEngine.Encrypt
                                // with true and the result is stored through the matching
                                // property.
                                if (!u.usercode.Equals("!#zcthO"))
                                    u.UserCode = CryptorEngine.Encrypt(u.usercode, true);

                                if (!u.employeepassword.Equals("!#zcthO"))
                                    u.EmployeePassword = CryptorEngine.Encrypt(u.employeepassword, true);

                                if (!u.sappassword.Equals("!#zcthO"))
                                    u.SapPassword = CryptorEngine.Encrypt(u.sappassword, true);
                                // One line per user, in the form that WpfTerminalUser.ToString
                                // produces.
                                sw.WriteLine(u.ToString());
                            }
                        }
                    }
                    // Runs after the writer has been disposed, so the file is complete and closed
                    // when the factory updates.
                    this.TUS.Update();
                    FilterString = tmpFilter;
                    // A new view is built over the list that GetUsers returns after Update, and
                    // the saved filter is applied to it. UsersView now returns this new view.
                    this.view = new ListCollectionView(TUS.GetUsers() as System.Collections.IList);
                    this.view.Filter = Filter;
                    this.dgUsers.DataContext = this.view;
                    this.dgUsers.ItemsSource = UsersView;
                    this.dgUsers.UpdateLayout();
                    // The index refers to the rebuilt, filtered list. If rows were dropped or the
                    // filter hides some, it may select a different user.
                    dgUsers.SelectedIndex = selectedIndex;
                    Thread.Sleep(100);
                    // The license client is cleared and reinitialized only after the file and view
                    // are updated, and it all happens inside the lock.
                    LicenseClientProxy.LicenseClient.ClearAvailableTerminals();
                    LicenseClientProxy.LicenseClient.InitializePDCManager();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed; EnableUpdate stays false.
                ErrorLogger.LogEx(ex);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
                // The new user is added at the end and committed at once, so it goes straight into
                // the underlying list. It is only saved once both names are filled in.
                this.view.NewItemPlaceholderPosition = NewItemPlaceholderPosition.AtEnd;
                WpfTerminalUser u = new WpfTerminalUser();
                // AssignFixedPass runs before the item is added, so the user enters the list with
                // whatever values it sets.
                u.AssignFixedPass();
                this.view.AddNewItem(u);
                this.view.CommitNew();
                this.dgUsers.DataContext = UsersView;
                this.dgUsers.ItemsSource = UsersView;
                this.dgUsers.UpdateLayout();
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex);
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Nothing happens with no selection or while a row is being edited, because removing
            // during an edit would conflict with the open transaction.
            if (this.dgUsers == null || this.dgUsers.ItemsSource == null || dgUsers.SelectedIndex < 0)
                return;
            if (this.view.IsEditingItem)
                return;
            try
            {
                EnableUpdate = true;
                int i = dgUsers.SelectedIndex;
                // The grid shows this view, so the grid's SelectedIndex is also the item's
                // position in the view.
                this.view.RemoveAt(i);
                this.view.CommitEdit();
                this.dgUsers.ItemsSource = UsersView;
                this.dgUsers.UpdateLayout();
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex);
            }
        }

        private void SapPasschanged(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
                PasswordBox tb = (PasswordBox)sender;
                int i = dgUsers.SelectedIndex;
                if (dgUsers.SelectedItem is WpfTerminalUser)
                {
                    WpfTerminalUser u = (WpfTerminalUser)dgUsers.SelectedItem;
                    this.view.EditItem(u);
                    // The raw password is stored unencrypted in the field; btnUpdate_Click
                    // encrypts it when the file is written.
                    u.sappassword = tb.Password;
                    this.view.CommitEdit();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex);
            }
        }

        private void EmployeePassChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
                PasswordBox tb = (PasswordBox)sender;
                int i = dgUsers.SelectedIndex;
                if (dgUsers.SelectedItem is WpfTerminalUser)
                {
                    WpfTerminalUser u = (WpfTerminalUser)dgUsers.SelectedItem;
                    this.view.EditItem(u);
                    // Same as the SAP password: the raw text waits in the field until
                    // btnUpdate_Click encrypts it.
                    u.employeepassword = tb.Password;
                    this.view.CommitEdit();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex);
            }
        }

        private void UserCodePassChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
                PasswordBox tb = (PasswordBox)sender;
                int i = dgUsers.SelectedIndex;
                if (dgUsers.SelectedItem is WpfTerminalUser)
                {
                    WpfTerminalUser u = (WpfTerminalUser)dgUsers.SelectedItem;
                    this.view.EditItem(u);
                    // The user code follows the same rule: it stays raw here and is encrypted at
                    // save time.
                    u.usercode = tb.Password;
                    this.view.CommitEdit();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex);
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // Only the text box is cleared here; FilterString is not set directly.
            this.tbFilter.Text = "";
        }

        private void EmployeeNameChange(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
                TextBox tb = (TextBox)sender;
                int i = dgUsers.SelectedIndex;
                if (dgUsers.SelectedItem is WpfTerminalUser)
                {
                    WpfTerminalUser u = (WpfTerminalUser)dgUsers.SelectedItem;
                    this.view.EditItem(u);
                    // Names go through the property, and Filter and the save loop both read them.
                    u.EmployeeName = tb.Text;
                    this.view.CommitEdit();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex);
            }
        }

        private void SAPNameChange(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
                TextBox tb = (TextBox)sender;
                int i = dgUsers.SelectedIndex;
                if (dgUsers.SelectedItem is WpfTerminalUser)
                {
                    WpfTerminalUser u = (WpfTerminalUser)dgUsers.SelectedItem;
                    this.view.EditItem(u);
                    // An empty SapName makes btnUpdate_Click skip this user when it writes the
                    // file.
                    u.SapName = tb.Text;
                    this.view.CommitEdit();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex);
            }
        }

        private void CheckBoxIsActive_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
                CheckBox cb = (CheckBox)sender;
                int i = dgUsers.SelectedIndex;
                if (dgUsers.SelectedItem is WpfTerminalUser)
                {
                    WpfTerminalUser u = (WpfTerminalUser)dgUsers.SelectedItem;
                    this.view.EditItem(u);
                    // A null IsChecked makes Value throw InvalidOperationException, which the
                    // catch logs.
                    u.IsActive = cb.IsChecked.Value;
                    this.view.CommitEdit();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex);
            }
        }
    }
}
