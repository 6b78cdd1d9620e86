/*
 * Runs a three-step WPF wizard for removing request records. Credentials entered in the first step
 * build a RequestCleanupService. The filter controls are read into a RequestCleanupFilter, whose
 * preview supplies a count, sample rows and request ids, and a typed confirmation unlocks
 * export-then-delete of those ids. All three step panels share one root grid cell, and ShowStep
 * makes one of them visible. The service and the current preview are the state carried across
 * steps, and any filter edit drops the preview so Next cannot proceed on results taken with other
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Manager.Requests.Converters;
using CylaLia.LabelPrinting.Manager.Requests.Models;

namespace CylaLia.LabelPrinting.Manager.Requests.Views
{
    /// <summary>
    /// Guided cleanup of request logs: authenticate against the database, set filter parameters,
    /// preview the matching rows (count + sample grid), then delete with irreversibility confirmation.
    /// </summary>
    public class RequestCleanupWizardWindow : Window
    {
        /// <summary>
        /// Codes offered in the Status combo; FillStatusCombo puts an empty "no filter" entry
        /// before them and shows each with its converted text.
        /// </summary>
        private static readonly string[] StatusKeys = { "F", "S", "C", "CR", "P", "PE", "FE", "E", "D", "PR" };
        /// <summary>
        /// Codes offered in the Report Status combo, filled the same way as StatusKeys.
        /// </summary>
        private static readonly string[] ReportStatusKeys = { "C", "R", "S", "P", "PE", "F", "FE", "E", "D" };
        /// <summary>
        /// Requester names for the requester combo, which also gets a leading empty entry meaning
        /// no filter.
        /// </summary>
        private static readonly string[] RequesterValues = { "SAP", "WMS", "PDC", "PF", "AE" };

        private readonly StackPanel authPanel;
        private readonly Grid filterPanel;
        private readonly Button cleanupButton;
        private readonly StackPanel confirmPanel;
        private readonly Button executeButton;
        /// <summary>
        /// One converter instance serves both the status combos' display text and the Status and
        /// Report Status preview columns.
        /// </summary>
        private readonly RequestStatusConverter statusConverter = new RequestStatusConverter();
        private readonly TextBox userBox = new TextBox { Width = 240, Margin = new Thickness(6, 3, 6, 3) };
        private readonly PasswordBox passwordBox = new PasswordBox { Width = 240, Margin = new Thickness(6, 3, 6, 3) };
        private readonly DatePicker dateFromPicker = new DatePicker { Width = 130 };
        private readonly DatePicker dateToPicker = new DatePicker { Width = 130 };
        private readonly TextBox idFromBox = new TextBox { Width = 130 };
        private readonly TextBox idToBox = new TextBox { Width = 130 };
        private readonly ComboBox companyBox = new ComboBox { Width = 180 };
        private readonly ComboBox requesterBox = new ComboBox { Width = 180 };
        private readonly ComboBox printerBox = new ComboBox { Width = 180 };
        private readonly ComboBox statusBox = new ComboBox { Width = 180 };
        private readonly ComboBox reportStatusBox = new ComboBox { Width = 180 };
        private readonly ListView previewList = new ListView { Margin = new Thickness(6) };
        private readonly TextBlock countText = new TextBlock { Margin = new Thickness(6, 0, 6, 0), FontWeight = FontWeights.Bold };
        private readonly TextBlock confirmText = new TextBlock { Margin = new Thickness(6), TextWrapping = TextWrapping.Wrap };
        private readonly TextBox confirmBox = new TextBox { Width = 240, Margin = new Thickness(6, 3, 6, 3), HorizontalAlignment = HorizontalAlignment.Left };

        /// <summary>
        /// Created in TryEnterFilterStep once the credentials work, used by preview, export and
        /// delete, and disposed in OnClosed.
        /// </summary>
        private RequestCleanupService service;
        /// <summary>
        /// Result of the last successful Preview call; InvalidatePreview sets it back to null
        /// whenever a filter changes.
        /// </summary>
        private RequestCleanupPreview preview;

        public RequestCleanupWizardWindow()
        {
            Title = T("RCWTitle", "Request Cleanup Wizard");
            Width = 780;
            Height = 560;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;

            // Both red buttons must exist before the panels are built, because BuildFilterPanel
            // and BuildConfirmPanel add these fields to their button rows.
            cleanupButton = RedButton(T("RCWNext", "Next"));
            cleanupButton.IsEnabled = false;
            cleanupButton.Click += OnCleanup;

            executeButton = RedButton(T("RCWCleanup", "Cleanup"));
            executeButton.IsEnabled = false;
            executeButton.Click += OnExecute;

            this.authPanel = this.BuildAuthPanel();
            this.filterPanel = this.BuildFilterPanel();
            this.confirmPanel = this.BuildConfirmPanel();

            // The three panels sit in the same cell of this grid, so only their Visibility decides
            // which step the user sees.
            Grid root = new Grid();
            root.Children.Add(this.authPanel);
            root.Children.Add(this.filterPanel);
            root.Children.Add(this.confirmPanel);
            this.Content = root;
            this.ShowStep(1);

            this.Loaded += this.OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when a window is reattached, so the handler removes itself to
            // make the automatic login attempt happen only once.
            this.Loaded -= this.OnLoaded;

            // BuildAuthPanel has already copied the profile's stored credentials into the boxes;
            // when both are present the wizard tries to skip straight to the filter step without
            // showing error dialogs.
            if (!string.IsNullOrEmpty(this.userBox.Text) && !string.IsNullOrEmpty(this.passwordBox.Password))
            {
                this.TryEnterFilterStep(silent: true);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // The service is null if no login succeeded or the last attempt failed and dropped it.
            if (this.service != null)
                this.service.Dispose();
            base.OnClosed(e);
        }

        private static string T(string id, string fallback)
        {
            // Looks the id up in the current profile's language table; a null or empty result
            // falls back to the given English text.
            string resolved = SingletonBaseClass<Core.Profile.CurrentProfile>.Instance.Lang.GetMessageById(id);
            return string.IsNullOrEmpty(resolved) ? fallback : resolved;
        }

        private static Button PlainButton(string caption)
        {
            return new Button { Content = caption, Width = 110, Height = 28, Margin = new Thickness(6) };
        }

        private static Button RedButton(string caption)
        {
            Button button = PlainButton(caption);
            button.Background = Brushes.Firebrick;
            button.Foreground = Brushes.White;
            button.FontWeight = FontWeights.Bold;
            return button;
        }

        private static TextBlock LabelBlock(string text)
        {
            return new TextBlock { Text = text, Margin = new Thickness(6, 6, 6, 0) };
        }

        private void ShowStep(int step)
        {
            // Called only with 1, 2 or 3; every other panel is collapsed so it takes no space in
            // the shared grid cell.
            this.authPanel.Visibility = step == 1 ? Visibility.Visible : Visibility.Collapsed;
            this.filterPanel.Visibility = step == 2 ? Visibility.Visible : Visibility.Collapsed;
            this.confirmPanel.Visibility = step == 3 ? Visibility.Visible : Visibility.Collapsed;
        }

        private StackPanel BuildAuthPanel()
        {
            Core.DatabaseAdmin da = SingletonBaseClass<Core.Profile.CurrentProfile>.Instance.DA;
            // Null-coalescing keeps the boxes at empty text when the stored user or password is
            // null, which OnLoaded then treats as missing.
            if (da != null)
            {
                this.userBox.Text = da.DBUserName ?? string.Empty;
                this.passwordBox.Password = da.DBPassword ?? string.Empty;
            }

            Button okButton = PlainButton(T("RCWContinue", "Continue"));
            okButton.Click += this.OnContinue;
            Button cancelButton = PlainButton(T("RCWCancel", "Cancel"));
            cancelButton.Click += (s, e) => this.Close();

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);

            StackPanel panel = new StackPanel { VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center };
            panel.Children.Add(new TextBlock { Text = T("RCWAuthHeader", "Enter database credentials to continue."), Margin = new Thickness(6, 6, 6, 12), FontWeight = FontWeights.Bold });
            panel.Children.Add(LabelBlock(T("RCWUser", "Database user:")));
            panel.Children.Add(this.userBox);
            panel.Children.Add(LabelBlock(T("RCWPassword", "Password:")));
            panel.Children.Add(this.passwordBox);
            panel.Children.Add(buttons);
            return panel;
        }

        private void OnContinue(object sender, RoutedEventArgs e)
        {
            this.TryEnterFilterStep(silent: false);
        }

        private bool TryEnterFilterStep(bool silent)
        {
            // The outer finally resets the wait cursor on every return path, including both
            // failure branches.
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    // If the constructor throws, the assignment does not happen and the field
                    // keeps its previous value.
                    this.service = new RequestCleanupService(this.userBox.Text, this.passwordBox.Password);
                }
                catch (Exception ex)
                {
                    if (this.service != null)
                    {
                        this.service.Dispose();
                        this.service = null;
                    }
                    // With silent set (the automatic attempt from OnLoaded) the failure is only
                    // logged and the user stays on the credentials step.
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Request cleanup: authentication failed"));
                    if (!silent)
                    {
                        MessageBox.Show(
                            this,
                            T("RCWAuthFailed", "Could not connect to the database with the given credentials"),
                            this.Title,
                            MessageBoxButton.OK,
                            MessageBoxImage.Hand);
                    }
                    return false;
                }

                try
                {
                    // The empty first entry stands for "any company"; TryReadFilter passes it on
                    // as an empty string.
                    List<string> companies = new List<string> { string.Empty };
                    companies.AddRange(this.service.GetCompanyDatabases());
                    this.companyBox.ItemsSource = companies;
                    this.companyBox.SelectedIndex = 0;

                    // Same pattern as the company list: an empty first entry followed by the
                    // printers the service reports.
                    List<string> printers = new List<string> { string.Empty };
                    printers.AddRange(this.service.GetPrinters());
                    this.printerBox.ItemsSource = printers;
                    this.printerBox.SelectedIndex = 0;

                    // The filter step is shown only after both lookups succeed, so the service is
                    // non-null and the combos are filled whenever step 2 is visible.
                    this.ShowStep(2);
                    return true;
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Request cleanup: loading companies failed"));
                    if (!silent)
                    {
                        MessageBox.Show(this, ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    // A service whose lookups failed is disposed and cleared, so the next Continue
                    // click starts with a fresh connection.
                    this.service.Dispose();
                    this.service = null;
                    return false;
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private ComboBox FillStatusCombo(ComboBox box, string[] keys)
        {
            // Each entry is a code-to-label pair. For code "S" the label is "S - " followed by the
            // converter's text for "S", and the leading pair of empty strings is the "no filter"
            // choice.
            var entries = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(string.Empty, string.Empty) };
            entries.AddRange(keys.Select(k => new KeyValuePair<string, string>(
                k, string.Format("{0} - {1}", k, this.statusConverter.Convert(k, typeof(string), null, CultureInfo.InvariantCulture)))));
            box.ItemsSource = entries;
            // The combo shows the label, while SelectedValue returns the bare code that
            // TryReadFilter hands to the filter.
            box.DisplayMemberPath = "Value";
            box.SelectedValuePath = "Key";
            box.SelectedIndex = 0;
            return box;
        }

        private Grid BuildFilterPanel()
        {
            // Rows are the header, the wrapping filter fields, the match count, the preview list
            // taking the remaining height, and the button bar.
            Grid grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            TextBlock header = new TextBlock { Text = T("RCWFilterHeader", "Set the parameters and click Preview. Empty parameters are ignored."), Margin = new Thickness(6), FontWeight = FontWeights.Bold };
            Grid.SetRow(header, 0);
            grid.Children.Add(header);

            this.FillStatusCombo(this.statusBox, StatusKeys);
            this.FillStatusCombo(this.reportStatusBox, ReportStatusKeys);
            List<string> requesters = new List<string> { string.Empty };
            requesters.AddRange(RequesterValues);
            this.requesterBox.ItemsSource = requesters;
            this.requesterBox.SelectedIndex = 0;

            WrapPanel filters = new WrapPanel { Margin = new Thickness(6, 0, 6, 0) };
            filters.Children.Add(FilterField(T("RCWDateFrom", "Date from:"), this.dateFromPicker));
            filters.Children.Add(FilterField(T("RCWDateTo", "Date to:"), this.dateToPicker));
            filters.Children.Add(FilterField(T("RCWRequestIdFrom", "Request Id from:"), this.idFromBox));
            filters.Children.Add(FilterField(T("RCWRequestIdTo", "Request Id to:"), this.idToBox));
            filters.Children.Add(FilterField(T("RCWCompanyDb", "Company Database:"), this.companyBox));
            filters.Children.Add(FilterField(T("RCWRequester", "Requester:"), this.requesterBox));
            filters.Children.Add(FilterField(T("RCWPrinter", "Printer:"), this.printerBox));
            filters.Children.Add(FilterField(T("RCWStatus", "Status:"), this.statusBox));
            filters.Children.Add(FilterField(T("RCWReportStatus", "Report Status:"), this.reportStatusBox));
            Grid.SetRow(filters, 1);
            grid.Children.Add(filters);

            Grid.SetRow(this.countText, 2);
            grid.Children.Add(this.countText);

            GridView gridView = new GridView();
            gridView.Columns.Add(PreviewColumn("Request Id", "RequestId", 80));
            // Dates are shown as year-month-day only, so the time part of DateTime is hidden in
            // the sample grid.
            gridView.Columns.Add(PreviewColumn("Date", "DateTime", 110, null, "yyyy-MM-dd"));
            gridView.Columns.Add(PreviewColumn("Company Database", "CompanyDatabase", 140));
            gridView.Columns.Add(PreviewColumn("Requester", "Requester", 100));
            gridView.Columns.Add(PreviewColumn("Status", "Status", 60, this.statusConverter));
            gridView.Columns.Add(PreviewColumn("Report Status", "ReportStatus", 90, this.statusConverter));
            gridView.Columns.Add(PreviewColumn("Printer", "Printer", 110));
            this.previewList.View = gridView;
            Grid.SetRow(this.previewList, 3);
            grid.Children.Add(this.previewList);

            Button previewButton = PlainButton(T("RCWPreview", "Preview"));
            previewButton.Click += this.OnPreview;
            Button cancelButton = PlainButton(T("RCWCancel", "Cancel"));
            cancelButton.Click += (s, e) => this.Close();

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(previewButton);
            buttons.Children.Add(this.cleanupButton);
            buttons.Children.Add(cancelButton);
            Grid.SetRow(buttons, 4);
            grid.Children.Add(buttons);

            // Every filter control clears the preview on change, so a preview and its request ids
            // always belong to the filters currently on screen.
            this.dateFromPicker.SelectedDateChanged += (s, e) => this.InvalidatePreview();
            this.dateToPicker.SelectedDateChanged += (s, e) => this.InvalidatePreview();
            this.idFromBox.TextChanged += (s, e) => this.InvalidatePreview();
            this.idToBox.TextChanged += (s, e) => this.InvalidatePreview();
            this.companyBox.SelectionChanged += (s, e) => this.InvalidatePreview();
            this.requesterBox.SelectionChanged += (s, e) => this.InvalidatePreview();
            this.printerBox.SelectionChanged += (s, e) => this.InvalidatePreview();
            this.statusBox.SelectionChanged += (s, e) => this.InvalidatePreview();
            this.reportStatusBox.SelectionChanged += (s, e) => this.InvalidatePreview();

            return grid;
        }

        private void InvalidatePreview()
        {
            // Disabling Next here keeps the user from reaching the confirm step until Preview has
            // been run again.
            this.preview = null;
            this.previewList.ItemsSource = null;
            this.countText.Text = string.Empty;
            this.cleanupButton.IsEnabled = false;
        }

        private static StackPanel FilterField(string caption, FrameworkElement editor)
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(0, 0, 10, 6) };
            panel.Children.Add(LabelBlock(caption));
            // The editor's own margin is replaced so every field lines up under its caption the
            // same way.
            editor.Margin = new Thickness(6, 2, 6, 0);
            panel.Children.Add(editor);
            return panel;
        }

        private static GridViewColumn PreviewColumn(string header, string binding, double width, IValueConverter converter = null, string stringFormat = null)
        {
            // Each column binds one property of a preview row, with an optional converter for
            // status codes and an optional format string.
            return new GridViewColumn { Header = header, Width = width, DisplayMemberBinding = new System.Windows.Data.Binding(binding) { Converter = converter, StringFormat = stringFormat } };
        }

        private bool TryReadFilter(out RequestCleanupFilter filter)
        {
            // Plain-string combos are read through SelectedItem and the two status combos through
            // SelectedValue, which gives the code rather than the label.
            filter = new RequestCleanupFilter
            {
                DateFrom = this.dateFromPicker.SelectedDate,
                DateTo = this.dateToPicker.SelectedDate,
                CompanyDatabase = this.companyBox.SelectedItem as string,
                Requester = this.requesterBox.SelectedItem as string,
                Printer = this.printerBox.SelectedItem as string,
                Status = this.statusBox.SelectedValue as string,
                ReportStatus = this.reportStatusBox.SelectedValue as string
            };

            long requestId;
            // Text is trimmed before checking and parsing, so "  42 " becomes 42 and whitespace
            // alone leaves the bound unset (null).
            if (!string.IsNullOrEmpty(this.idFromBox.Text.Trim()))
            {
                // On a parse failure the method stops at the first bad box; with a bad "from"
                // value the "to" box is not examined.
                if (!long.TryParse(this.idFromBox.Text.Trim(), out requestId))
                {
                    MessageBox.Show(this, T("RCWInvalidNumber", "Request Id must be a number"), this.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
                filter.RequestIdFrom = requestId;
            }
            if (!string.IsNullOrEmpty(this.idToBox.Text.Trim()))
            {
                if (!long.TryParse(this.idToBox.Text.Trim(), out requestId))
                {
                    MessageBox.Show(this, T("RCWInvalidNumber", "Request Id must be a number"), this.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
                filter.RequestIdTo = requestId;
            }

            return true;
        }

        private void OnPreview(object sender, RoutedEventArgs e)
        {
            RequestCleanupFilter filter;
            if (!this.TryReadFilter(out filter))
                return;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The preview field is assigned only when the call succeeds; on an exception it
                // keeps whatever value it had before.
                this.preview = this.service.Preview(filter);
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Request cleanup: preview failed"));
                MessageBox.Show(this, ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // The list shows the returned sample rows, while the message text and Next button go
            // by TotalCount.
            this.previewList.ItemsSource = this.preview.Rows;
            string count = string.Format(T("RCWMatchCount", "Records to be deleted: {0}"), this.preview.TotalCount);
            // Above 2000 matches a note is appended. For a total of 2500 the text reads "... first
            // 2000 of 2500 records, but all 2500 will be deleted".
            if (this.preview.TotalCount > 2000)
            {
                count += " " + string.Format(
                    T("RCWPreviewTruncated", "(list shows only the first {0} of {1} records, but all {1} will be deleted)"),
                    2000,
                    this.preview.TotalCount);
            }
            // A zero total replaces the whole message, including the count part built above.
            if (this.preview.TotalCount == 0)
            {
                count = T("RCWNoRecords", "No records match the given parameters");
            }
            this.countText.Text = count;
            // Next is enabled only when at least one record matches.
            this.cleanupButton.IsEnabled = this.preview.TotalCount > 0;
        }

        private StackPanel BuildConfirmPanel()
        {
            Button backButton = PlainButton(T("RCWBack", "Back"));
            backButton.Click += (s, e) => this.ShowStep(2);
            Button cancelButton = PlainButton(T("RCWCancel", "Cancel"));
            cancelButton.Click += (s, e) => this.Close();

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            buttons.Children.Add(backButton);
            buttons.Children.Add(this.executeButton);
            buttons.Children.Add(cancelButton);

            // The comparison trims and ignores case, so "  Confirmed " also unlocks the Cleanup
            // button.
            this.confirmBox.TextChanged += (s, e) => this.executeButton.IsEnabled = this.confirmBox.Text.Trim().Equals("confirmed", StringComparison.OrdinalIgnoreCase);

            StackPanel panel = new StackPanel { VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, MaxWidth = 560 };
            panel.Children.Add(this.confirmText);
            panel.Children.Add(LabelBlock(T("RCWTypeConfirmed", "Type CONFIRMED to unlock the Cleanup button:")));
            panel.Children.Add(this.confirmBox);
            panel.Children.Add(buttons);
            return panel;
        }

        private void OnCleanup(object sender, RoutedEventArgs e)
        {
            // Guards against reaching the confirm step without a preview or with an empty one.
            if (this.preview == null || this.preview.TotalCount == 0)
                return;

            // The count in the warning comes from the same preview whose RequestIds will be
            // exported and deleted.
            this.confirmText.Text = string.Format(
                T("RCWConfirmHeader", "This operation is IRREVERSIBLE. {0} request(s) with related data (request details, run parameters, error logs) will be permanently deleted. Before deletion the records will be exported to a CSV file in the Logs folder."),
                this.preview.TotalCount);
            // The confirmation word has to be typed again on every visit to this step, and the
            // Cleanup button is disabled explicitly in case the box was already empty and no
            // TextChanged fires.
            this.confirmBox.Text = string.Empty;
            this.executeButton.IsEnabled = false;
            this.ShowStep(3);
        }

        private void OnExecute(object sender, RoutedEventArgs e)
        {
            string backupPath;
            int deleted;
            try
            {
                // The button is disabled while the call runs so a second click cannot start
                // another export or delete.
                Mouse.OverrideCursor = Cursors.Wait;
                this.executeButton.IsEnabled = false;

                try
                {
                    // Export runs first; if it throws, the method returns before Delete, and the
                    // message tells the user nothing was deleted.
                    backupPath = this.service.ExportToCsv(this.preview.RequestIds);
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Request cleanup: CSV export failed"));
                    MessageBox.Show(this, T("RCWExportFailed", "CSV export failed - nothing has been deleted"), this.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                try
                {
                    // Delete receives the same id list just exported, so the CSV and the deleted
                    // set come from one preview.
                    deleted = this.service.Delete(this.preview.RequestIds);
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Request cleanup: delete failed"));
                    MessageBox.Show(this, T("RCWDeleteFailed", "Error while deleting - all changes have been rolled back"), this.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
                // After a failure the button's state is rebuilt from the confirmation box, so a
                // retry needs no retyping.
                this.executeButton.IsEnabled = this.confirmBox.Text.Trim().Equals("confirmed", StringComparison.OrdinalIgnoreCase);
            }

            // Reached only when both export and delete succeeded, since every failure branch
            // returned earlier.
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(
                string.Format("Request cleanup: deleted {0} request(s), backup: {1}", deleted, backupPath));
            MessageBox.Show(
                this,
                string.Format(T("RCWSuccess", "Deleted {0} request(s). Backup file: {1}"), deleted, backupPath),
                this.Title,
                MessageBoxButton.OK,
                MessageBoxImage.Information);
            // Setting DialogResult on a window shown with ShowDialog closes it and reports success
            // to the caller; OnClosed then disposes the service.
            this.DialogResult = true;
        }
    }
}
