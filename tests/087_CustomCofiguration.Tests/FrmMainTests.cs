/*
 * These xUnit tests drive frmMain against a company database with the WMS tables and check what
 * its private handlers write to the "@CT_WMS_OCCT" config table or to the product's own stores.
 * Each test opens the form through Open, changes controls reached by reflection through Ui.Field,
 * and runs a handler through Ui.Click or Ui.ClickAs. While the handler runs, a timer answers its
 * dialogs: message box texts are collected and returned, and every other dialog is handed the next
 * step delegate in the order the dialogs appear. The static frmMain.SettingsToSave list is shared
 * by all form instances, so Open clears it before each use. Tests that press the general Save
 * button then pump the message loop until that list is empty before they read the table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CustomCofiguration.PackagingSettings.Model;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomCofiguration.Tests
{
    /// <summary>frmMain on a company with the WMS tables, through its own handlers.</summary>
    public class FrmMainTests : IClassFixture<WmsCompany>
    {
        /// <summary>
        /// One WmsCompany per test class, shared by every test here, so rows written by one test
        /// stay in the database for the tests that run after it.
        /// </summary>
        private readonly WmsCompany _company;

        /// <summary>
        /// xUnit builds the fixture once for the class and passes the same instance to each test
        /// object it creates.
        /// </summary>
        public FrmMainTests(WmsCompany company)
        {
            _company = company;
        }

        /// <summary>
        /// Returns a shown form whose load work has run; callers own it and dispose it with using,
        /// which also closes it.
        /// </summary>
        private frmMain Open()
        {
            // SettingsToSave is static, so entries left by an earlier form would be saved by this
            // one and would keep the later Pump conditions from ever seeing zero.
            frmMain.SettingsToSave.Clear();
            var form = new frmMain(_company.Connection);
            // Show followed by DoEvents lets the form's load-time handlers run, so its controls
            // hold the stored values before the test reads or changes them.
            form.Show();
            Application.DoEvents();
            return form;
        }

        private string Stored(string key) =>
            (string)_company.Scalar("SELECT \"U_Value\" FROM \"@CT_WMS_OCCT\" WHERE \"U_Key\" = @p0", key);

        /// <summary>
        /// Sets a transaction-tab checkbox, saves it, and checks it both in the table and in a
        /// newly opened form.
        /// </summary>
        [Fact]
        public void AnOptionOfATransactionTabIsSavedToTheConfigTableAndShownOnTheNextOpening()
        {
            using (var form = Open())
            {
                var draft = Ui.Field<CheckBox>(form, "chbGRPODraftOn");
                // This relies on no earlier test in the class having stored True for this option
                // in the shared database.
                Assert.False(draft.Checked);
                draft.Checked = true;
                var messages = Ui.Click(form, "btnSave_Click");
                // The test does not assume the save is done when the handler returns; it pumps up
                // to 5000 ms until SettingsToSave has been emptied, and Pump returns the
                // condition's final value.
                Assert.True(Ui.Pump(() => frmMain.SettingsToSave.Count == 0, 5000));
                Assert.Contains("Save successfully", messages);
                // For this option the config key is the checkbox's own Name, "chbGRPODraftOn".
                Assert.Equal("True", Stored(draft.Name));
            }
            // A second form reads the option back from the table; Open clears the static list
            // again first.
            using (var form = Open())
                Assert.True(Ui.Field<CheckBox>(form, "chbGRPODraftOn").Checked);
        }
    
        /// <summary>
        /// Both delivery options are stored under keys without the "chb" prefix of their
        /// checkboxes, unlike the option in the test above.
        /// </summary>
        [Fact]
        public void TheDeliveryAttachmentAndDifferentWarehouseOptionsAreSavedUnderTheirOwnKeysAndShownOnTheNextOpening()
        {
            using (var form = Open())
            {
                Ui.Field<CheckBox>(form, "chbDeliveryEnableAddAttachment").Checked = true;
                Ui.Field<CheckBox>(form, "chbDeliveryEnableScannigItemDifferentWarehouse").Checked = true;
                Ui.Click(form, "btnSave_Click");
                Assert.True(Ui.Pump(() => frmMain.SettingsToSave.Count == 0, 5000));
                Assert.Equal("True", Stored("DeliveryEnableAddAttachment"));
                Assert.Equal("True", Stored("DeliveryEnableScannigItemDifferentWarehouse"));
            }
            // Only the different-warehouse option is checked again after reopening; the attachment
            // option is checked only in the table.
            using (var form = Open())
                Assert.True(Ui.Field<CheckBox>(form, "chbDeliveryEnableScannigItemDifferentWarehouse").Checked);
        }

        /// <summary>
        /// Builds a workflow template in the designer, assigns it to a user, reads its start menu
        /// and container sub-menu back through WorkflowTemplateManager, and reopens it in the
        /// designer.
        /// </summary>
        [Fact]
        public void TheDesignersTemplateWithAContainerIsSavedAssignedToAUserAndReadBack()
        {
            using (var form = Open())
            {
                // The first non-message dialog gets the select step and the designer gets the
                // second. The first OK is pressed with the name still empty, which raises the
                // "Template name cannot be empty" box before the name is typed and OK is pressed
                // again.
                var messages = Ui.Click(form, "btnManagerWorkflowManagerLoadTemplateCustomization_Click",
                    select =>
                    {
                        Ui.Press(select, "OK");
                        Ui.AllControls(select).OfType<ComboBox>().Single().Text = "Night shift";
                        Ui.Press(select, "OK");
                    },
                    designer =>
                    {
                        // The designer's Container item dropped on the start menu's one cell, then "Save and Exit".
                        try
                        {
                            // The designer is cast to WorkflowManagerForm to reach its
                            // customizator, which holds both the palette of buttons and the grid
                            // of the start menu.
                            var customizator = ((WorkflowManager.WorkflowManagerForm)designer).ContainerCustomizator;
                            var grid = customizator.ContainerWorkflowTableLayoutPanel;
                            // Single fails unless exactly one palette button has IsContainer set.
                            var container = customizator.ButtonListTableLayoutPanel.Controls.OfType<WorkflowManager.Controls.TransactionButtonControl>().Single(b => b.IsContainer);
                            // The drop point is the centre of the grid's first cell in screen
                            // coordinates, as DragEventArgs carries them. With a first column 200
                            // wide and a first row 80 high, the client point is (100, 40) before
                            // PointToScreen.
                            var cell = grid.PointToScreen(new System.Drawing.Point(grid.GetColumnWidths()[0] / 2, grid.GetRowHeights()[0] / 2));
                            // The private drop handler is called by reflection with a DataObject
                            // wrapping the container button, so no mouse drag is needed.
                            customizator.GetType().GetMethod("Event_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(customizator,
                                new object[] { grid, new DragEventArgs(new DataObject(container), 0, cell.X, cell.Y, DragDropEffects.Move, DragDropEffects.Move) });
                        }
                        finally
                        {
                            // In finally so the designer closes even when the drop throws;
                            // otherwise its modal loop would never end and Ui.Click would not
                            // return.
                            Ui.Press(designer, "Save and Exit");
                        }
                    });
                // The exact list also proves no other message box appeared, in the order the
                // select step caused them.
                Assert.Equal(new[] { "Template name cannot be empty", "Save successfully" }, messages);
                // The template name is read back through the product's manager from the same
                // connection, not from the config table.
                Assert.Contains("Night shift", CylaLia.Base.Managers.WorkflowTemplateManager.Manager.GetAllAvailableTemplates(_company.Connection));

                // Enabling the workflow manager and choosing the SAP users group come before the
                // user-assignment handler, which reads both.
                Ui.Field<CheckBox>(form, "chbManagerWorkflowManagerEnable").Checked = true;
                var group = Ui.Field<ComboBox>(form, "cmbManagerWorkManUsersGroup");
                group.SelectedItem = "SAP USERS";
                // The first press lists the group's users (OUSR), the next one assigns the template to the chosen one.
                Ui.Click(form, "btnManagerWorkflowManagerSetTemplateForUser_Click");
                var users = Ui.Field<ComboBox>(form, "cmbManagerWorkflowManagerUsers");
                // The fixture's user name must be one of the users the first press listed for this
                // group.
                users.SelectedItem = WmsCompany.UserName;
                // On this press the pick dialog offers the saved templates; choosing "Night shift"
                // and OK stores the assignment.
                messages = Ui.Click(form, "btnManagerWorkflowManagerSetTemplateForUser_Click", pick =>
                {
                    Ui.AllControls(pick).OfType<ComboBox>().Single().SelectedItem = "Night shift";
                    Ui.Press(pick, "OK");
                });
                Assert.Equal(new[] { "Save successfully" }, messages);
                // The assignment key is "TemplateWorkflowUser-" followed by the user name, e.g.
                // "TemplateWorkflowUser-" + WmsCompany.UserName.
                Assert.Equal("Night shift", Stored("TemplateWorkflowUser-" + WmsCompany.UserName));
                // GetTemplateNameForUser is given only the connection, so it finds the fixture's
                // user through it.
                Assert.Equal("Night shift", CylaLia.Base.Managers.WorkflowTemplateManager.Manager.GetTemplateNameForUser(_company.Connection));

                // The user's start menu: the container's button (its action opens Container1-Container), then the
                // standard buttons; the container's sub-menu holds its title, icon and go-back items.
                var manager = CylaLia.Base.Managers.WorkflowTemplateManager.Manager;
                // The start template is loaded by the name the manager resolves for the user, so
                // it tests the assignment and the template together.
                var start = manager.GetStartTemplate(_company.Connection, manager.GetTemplateNameForUser(_company.Connection));
                // The dropped container comes first, followed by the standard Options and Exit
                // buttons.
                Assert.Equal(new[] { "Container1-Container", "btnOptions", "btnExit" }, start.Forms[0].Items.Select(i => i.Uid));
                // The second parameter of the container button's first action names the sub-menu
                // it opens.
                Assert.Equal("Container1-Container", start.Forms[0].Items[0].Specyfic.Actions[0].Parameters[1].Value);
                // The sub-menu is fetched by template name and container Uid; its first step holds
                // the items checked below.
                var subMenu = manager.GetContainer(_company.Connection, "Night shift", "Container1-Container");
                Assert.Equal(new[] { "Title", "Icon", "GoBack" }, subMenu.Steps[0].Items.Select(i => i.Uid));
                Assert.Equal("Container 1", subMenu.Steps[0].Items[0].Specyfic.Title);

                // The designer opened again on the template shows the container in its grid.
                string[] shown = null;
                // Only one OK is needed here because the name is typed before it is pressed, so no
                // empty-name message comes up.
                Ui.Click(form, "btnManagerWorkflowManagerLoadTemplateCustomization_Click",
                    select =>
                    {
                        Ui.AllControls(select).OfType<ComboBox>().Single().Text = "Night shift";
                        Ui.Press(select, "OK");
                    },
                    designer =>
                    {
                        var grid = ((WorkflowManager.WorkflowManagerForm)designer).ContainerCustomizator.ContainerWorkflowTableLayoutPanel;
                        // The texts of the buttons in the grid are captured inside the step, while
                        // the designer is still open.
                        shown = grid.Controls.OfType<WorkflowManager.Controls.TransactionButtonControl>().Select(b => b.GetText()).ToArray();
                        // Cancel closes the designer without saving, so this reopening leaves the
                        // stored template unchanged.
                        Ui.Press(designer, "Cancel");
                    });
                // Exactly one button, captioned "Container 1", shows that the saved container was
                // loaded into the grid.
                Assert.Equal(new[] { "Container 1" }, shown);
            }
        }

        [Fact]
        public void TheSapLineFieldsChosenForADeliveryLineAreSavedAndShownOnTheNextPick()
        {
            using (var form = Open())
            {
                // "DLN1" picks the delivery line table; it also ends the config key
                // "SAPLineFieldsDLN1" checked below.
                Ui.Field<ComboBox>(form, "cmbManagerSapLineFields").SelectedValue = "DLN1";
                string[] listed = null;
                var messages = Ui.Click(form, "btnManagerSapLineFields_Click", pick =>
                {
                    // The column chooser is a ColumnSelectionForm; its DataColumns are the offered
                    // fields and their Display flags the choice.
                    var columns = ((CustomCofiguration.Forms.ColumnSelectionForm)pick).DataColumns;
                    listed = columns.Select(c => c.Name).ToArray();
                    // Display is set on two of the five columns; the stored value is asserted to
                    // list them in column order joined by ';'.
                    columns.Where(c => c.Name == "FreeTxt" || c.Name == "ShipDate").ToList().ForEach(c => c.Display = true);
                    Ui.Press(pick, "OK");
                });
                // The columns of the shipped list Data/DocumentLinesTemplate/DocumentLineFields.txt.
                Assert.Equal(new[] { "FreeTxt", "Text", "ShipDate", "Project", "OcrCode" }, listed);
                // Choosing and pressing OK saves at once, without the form's general Save button.
                Assert.Equal(new[] { "Save successfully" }, messages);
                // Expected value: FreeTxt and ShipDate, in that order, joined by a semicolon.
                Assert.Equal("FreeTxt;ShipDate", Stored("SAPLineFieldsDLN1"));

                // A second press reopens the chooser so the test can check that it loads the
                // stored choice.
                string[] shown = null;
                Ui.Click(form, "btnManagerSapLineFields_Click", pick =>
                {
                    // DisplayFields is read before Cancel, which closes the chooser without
                    // another save.
                    shown = ((CustomCofiguration.Forms.ColumnSelectionForm)pick).DisplayFields.ToArray();
                    Ui.Press(pick, "Cancel");
                });
                // The reopened chooser shows the same two fields, in the stored order.
                Assert.Equal(new[] { "FreeTxt", "ShipDate" }, shown);
            }
        }

        /// <summary>
        /// Starts a licence server on a free local port and checks that the WMS users group lists
        /// its terminal users.
        /// </summary>
        [Fact]
        public void TheWmsUsersGroupListsTheTerminalUsersOfTheLicenceServer()
        {
            // Port 0 makes the OS pick an unused port; the listener is stopped once its number is
            // known so the licence server can bind it.
            var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            port.Start();
            var address = "127.0.0.1:" + ((System.Net.IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            // A fresh temporary folder gives the server empty data of its own.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wmscfg-licence-" + System.Guid.NewGuid().ToString("N"));
            // The configured address is a static setting, kept here so finally can restore it for
            // the other tests.
            var configured = CylaLia.ConfigurationWMS.WMSConfiguration.Manager.LicenseServerCylaLia;
            // The server listens on an http URL built from the reserved address and keeps its data
            // in the temporary folder.
            var server = CylaLia.LicenseServer.Host.Program.Start("http://" + address + "/", folder);
            try
            {
                // Points the form's licence lookups at the local server for the rest of this test.
                CylaLia.ConfigurationWMS.WMSConfiguration.Manager.LicenseServerCylaLia = address;
                using (var form = Open())
                {
                    Ui.Field<CheckBox>(form, "chbManagerWorkflowManagerEnable").Checked = true;
                    Ui.Field<ComboBox>(form, "cmbManagerWorkManUsersGroup").SelectedItem = "WMS USERS";
                    // The combobox's click handler fills the users list for the selected group.
                    Ui.Click(form, "cmbManagerWorkManUsersGroup_Click");
                    // A fresh licence server holds no terminal users (TerminalUsers.txt): the list is its empty answer.
                    Assert.Empty((List<string>)Ui.Field<ComboBox>(form, "cmbManagerWorkflowManagerUsers").DataSource);
                }
            }
            finally
            {
                // Restored first so that a failing shutdown below cannot leave the setting
                // pointing at a closed server.
                CylaLia.ConfigurationWMS.WMSConfiguration.Manager.LicenseServerCylaLia = configured;
                // CloseAsync is waited on before Dispose so the server has stopped before its
                // folder is deleted.
                server.CloseAsync().Wait();
                server.Dispose();
                // An IOException while deleting the temporary folder is swallowed so cleanup
                // cannot fail the test.
                try { System.IO.Directory.Delete(folder, true); } catch (System.IO.IOException) { }
            }
        }

        /// <summary>
        /// Marks one semaphore transaction in the column chooser and checks its stored list.
        /// </summary>
        [Fact]
        public void TheChosenSemaphoreTransactionsAreSaved()
        {
            using (var form = Open())
            {
                // Pressing OK in the chooser saves at once; the one message box is the save
                // confirmation.
                var messages = Ui.Click(form, "btnManagerSemaphorLoad_Click", pick =>
                {
                    ((CustomCofiguration.Forms.ColumnSelectionForm)pick).DataColumns.First(c => c.Name == "InventoryTransferRequest").Display = true;
                    Ui.Press(pick, "OK");
                });
                Assert.Equal(new[] { "Save successfully" }, messages);
                // A single chosen transaction is stored as its name alone, with no separator.
                Assert.Equal("InventoryTransferRequest", Stored("ManagerSemaphorTransactions"));
            }
        }

        /// <summary>
        /// In this chooser Display marks the transactions shown for signing and Search marks those
        /// requiring it, and each list goes under its own key.
        /// </summary>
        [Fact]
        public void TheTransactionsShownForSigningAndThoseRequiringItAreSaved()
        {
            using (var form = Open())
            {
                // ARInvoice is set as both displayed and required, while APInvoice is only
                // displayed.
                var messages = Ui.Click(form, "btnSignaturedDocument_Click", pick =>
                {
                    var columns = ((CustomCofiguration.Forms.ColumnSelectionForm)pick).DataColumns;
                    columns.First(c => c.Name == "ARInvoice").Display = true;
                    columns.First(c => c.Name == "ARInvoice").Search = true;
                    columns.First(c => c.Name == "APInvoice").Display = true;
                    Ui.Press(pick, "OK");
                });
                Assert.Equal(new[] { "Save successfully" }, messages);
                // The displayed list, in column order, joined by ';'.
                Assert.Equal("ARInvoice;APInvoice", Stored("ManagerEnableSignaturedDocumentTransactionsDisplay"));
                // Only ARInvoice had Search set, so it alone is stored as required.
                Assert.Equal("ARInvoice", Stored("ManagerEnableSignaturedDocumentTransactionsRequired"));
            }
        }

        /// <summary>
        /// A host name with no scheme fails the URL check before any connection is tried.
        /// </summary>
        [Fact]
        public void TheLabelsServiceTestRefusesAnAddressThatIsNoUrl()
        {
            using (var form = Open())
            {
                // "labels-server" has no scheme, so it cannot be parsed as an absolute URL.
                Ui.Field<TextBox>(form, "tbxCommonWebAdressNorraZo").Text = "labels-server";
                // Two boxes, in this order: the format message first, then the connection error.
                Assert.Equal(new[] { "Incorrect URL format", "Connection error" }, Ui.Click(form, "btnCommonConnectNorraZoServer_Click"));
            }
        }

        /// <summary>
        /// Uses a port that was free a moment ago and is no longer listened on, so the weight
        /// service test cannot connect.
        /// </summary>
        [Fact]
        public void TheWeightServiceTestReportsAFailureWhereNoServiceAnswers()
        {
            // Same port reservation as the licence test, but nothing is started on it afterwards.
            var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            port.Start();
            var address = "127.0.0.1:" + ((System.Net.IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            using (var form = Open())
            {
                // The address has no scheme; the only outcome checked is the failure message.
                Ui.Field<TextBox>(form, "tbxCommonWebAdressCTWeightService").Text = address;
                // Exactly one box, "Connected fail", is expected, with no format message before
                // it.
                Assert.Equal(new[] { "Connected fail" }, Ui.Click(form, "btnCommonConnectCTWeightService_Click"));
            }
        }

        /// <summary>
        /// Unchecks two attributes in the picker, checks the joined text in the form, then saves it
        /// through the general Save.
        /// </summary>
        [Fact]
        public void TheChosenNewSUAttributesAreSaved()
        {
            using (var form = Open())
            {
                // The picker's CheckedListBox is found by type; the items are looked up by their
                // text, so their order in the list does not matter.
                Ui.Click(form, "btnNewSUAttributeSelect_Click", pick =>
                {
                    var list = Ui.AllControls(pick).OfType<CheckedListBox>().Single();
                    list.SetItemChecked(list.Items.IndexOf("Bin Code"), false);
                    list.SetItemChecked(list.Items.IndexOf("Net Weight"), false);
                    Ui.Press(pick, "OK");
                });
                var box = Ui.Field<TextBox>(form, "tbxNewSUAttributeSelect");
                // The two remaining attributes, joined by ';' in list order, are written to the
                // textbox, not yet to the table.
                Assert.Equal("Whs Code;Gross Weight", box.Text);
                Assert.Contains("Save successfully", Ui.Click(form, "btnSave_Click"));
                // As in the first test, the stored value is read only after the static save list
                // has been emptied.
                Assert.True(Ui.Pump(() => frmMain.SettingsToSave.Count == 0, 5000));
                // This option is stored under the textbox's own Name.
                Assert.Equal("Whs Code;Gross Weight", Stored(box.Name));
            }
        }

        [Fact]
        public void AQueryPickedInTheSqlEditorIsSaved()
        {
            // The query uses the @ItemCode parameter and is expected to be stored verbatim.
            const string sql = "SELECT 'Check the label' FROM DUMMY WHERE @ItemCode <> ''";
            using (var form = Open())
            {
                // Ui.SaveQuery types the text into the editor's single RichTextBox and presses its
                // Save.
                Ui.Click(form, "btnSCDemonstrateSpecificMessageAfterAddingBatch_Click", editor => Ui.SaveQuery(editor, sql));
                // The key is fixed by this button; no message box text is checked here.
                Assert.Equal(sql, Stored("SCSpecificMessageAfterAddingBatchSqlQuery"));
            }
        }

        /// <summary>
        /// Two buttons share one handler; ClickAs passes the second button as sender so the handler
        /// edits the second extra field.
        /// </summary>
        [Fact]
        public void AnExtraSqlFieldOfATransactionsMainListIsSaved()
        {
            const string sql = "SELECT \"U_Colour\" FROM \"OITM\" WHERE \"ItemCode\" = @ItemCode";
            using (var form = Open())
            {
                // The "Two" button is read by reflection so it can be passed as the sender.
                var second = Ui.Field<Button>(form, "btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo");
                // The first press fills the transaction list and opens the editor for its first entry.
                var messages = Ui.ClickAs(form, second, "btnManagerExtraFieldSQLInMainListItemOnTransactionLoad_Click", editor => editor.Close());
                Assert.Empty(messages);
                // Choosing Delivery sets the transaction part of the key asserted below.
                Ui.Field<ComboBox>(form, "cmbManagerExtraFieldSQLInMainListItemOnTransaction").SelectedValue = "Delivery";
                messages = Ui.ClickAs(form, second, "btnManagerExtraFieldSQLInMainListItemOnTransactionLoad_Click", editor => Ui.SaveQuery(editor, sql));
                Assert.Equal(new[] { "Save successfully" }, messages);
                // Key parts: "ExtraFieldConfigReader" + "Delivery" + "ExtraFieldTwo", the last
                // coming from the second button as sender.
                Assert.Equal(sql, Stored("ExtraFieldConfigReaderDeliveryExtraFieldTwo"));
            }
        }

        [Fact]
        public void TheNewSUHeaderQueryOfATransactionIsSaved()
        {
            // The header query is stored as typed, including its @ItemCode parameter.
            const string sql = "SELECT @ItemCode FROM DUMMY";
            using (var form = Open())
            {
                var messages = Ui.Click(form, "btnManagerEnableNewSUHeader_Click", editor => Ui.SaveQuery(editor, sql));
                Assert.Equal(new[] { "Save successfully" }, messages);
                // No transaction is chosen in this test, so the InventoryTransfer part of the key
                // comes from the form's own selection.
                Assert.Equal(sql, Stored("NewSUHeaderConfigReaderInventoryTransferNewSUHeaderField"));
            }
        }

        [Fact]
        public void AWorkflowStepSettingOfATransactionIsSaved()
        {
            using (var form = Open())
            {
                // The first press fills the transaction list; the next opens the settings of the chosen one.
                Assert.Empty(Ui.Click(form, "btnManagerWorkflowStepSettingsLoad_Click"));
                // After the first press the list holds TransactionWMS values; the selected one is
                // kept to build the expected key.
                var transaction = (CylaLia.Tools.Documents.TransactionWMS)Ui.Field<ComboBox>(form, "cmbManagerWorkflowStepSettingsTransaction").SelectedValue;
                ComboBox setting = null;
                var messages = Ui.Click(form, "btnManagerWorkflowStepSettingsLoad_Click", dialog =>
                {
                    // Picks the first combobox with more than one item, so its selection can be
                    // changed; its Name is the setting's name.
                    setting = Ui.AllControls(dialog).OfType<ComboBox>().First(c => c.Items.Count > 1);
                    // Selects the last item of that combobox.
                    setting.SelectedIndex = setting.Items.Count - 1;
                    Ui.Press(dialog, "Save settings");
                });
                Assert.Equal(new[] { "Save successfully" }, messages);
                // The key is built by the product's own PreparingTransactionKey, so the test does
                // not depend on the key's format.
                var key = CylaLia.Base.WorkflowStepSettings.WorkflowStepSettings.Manager.PreparingTransactionKey(transaction, setting.Name);
                // The stored value is the selected item's value as a string, not its displayed
                // text.
                Assert.Equal(setting.SelectedValue.ToString(), Stored(key));
            }
        }

        [Fact]
        public void TheUDFManagerSavesTheFieldsShownAndRequiredForATransaction()
        {
            using (var form = Open())
            {
                // The manager option is enabled before the handler, which reads it.
                Ui.Field<CheckBox>(form, "chbUDFEnableUDFManager").Checked = true;
                // The first press fills the transaction list; the next opens the manager of the chosen one.
                Assert.Empty(Ui.Click(form, "btnUDFLoad_Click"));
                var transactions = Ui.Field<ComboBox>(form, "cmbUDFSelectTransaction");
                // DataSource holds key/value pairs; the entry whose value is "Goods Receipt PO SU
                // Header" is selected.
                transactions.SelectedItem = ((List<KeyValuePair<string, string>>)transactions.DataSource).Single(t => t.Value == "Goods Receipt PO SU Header");
                string field = null;
                var messages = Ui.Click(form, "btnUDFLoad_Click", manager =>
                {
                    var table = Ui.AllControls(manager).OfType<TableLayoutPanel>().Single();
                    // In the manager's table, column 2 of row 1 is the first field's display
                    // checkbox and column 3 its required checkbox; the display box's Name is the
                    // field name.
                    var display = (CheckBox)table.GetControlFromPosition(2, 1);
                    field = display.Name;
                    display.Checked = true;
                    ((CheckBox)table.GetControlFromPosition(3, 1)).Checked = true;
                    Ui.Press(manager, "Save");
                });
                Assert.Equal(new[] { "Save successfully" }, messages);
                var reader = new CylaLia.Base.UDF.UDFConfigReader();
                // Both keys come from UDFConfigReader for the "@CT_WMS_OSTU" table and "GRPO";
                // each stores the field name.
                Assert.Equal(field, Stored(reader.GetUDFTransactionConfigType("@CT_WMS_OSTU", "GRPO")));
                Assert.Equal(field, Stored(reader.GetUDFTransactionConfigTypeRequired("@CT_WMS_OSTU", "GRPO")));
            }
        }

        [Fact]
        public void TheBatchQueueDefaultSettingsAreSaved()
        {
            using (var form = Open())
            {
                // The default settings dialog is answered with an Authorization action and a
                // login, then saved.
                var messages = Ui.Click(form, "btnManagerBatchQueueManagerLoadDefaultSettings_Click", settings =>
                {
                    // SelectedValue is set as the enum's int value, the same int the saved
                    // settings are compared with.
                    Ui.Field<ComboBox>(settings, "cmbAction").SelectedValue = (int)CylaLia.Tools.BatchManager.Settings.ActionBatchManager.Authorization;
                    Ui.Field<TextBox>(settings, "tbxLoginAuthorization").Text = "supervisor";
                    Ui.Press(settings, "Save");
                });
                Assert.Equal(new[] { "Save successfully" }, messages);
                // A new BatchManagerModel on the same connection reads the defaults back from the
                // database.
                var saved = new CylaLia.Base.BatchManager.BatchManagerModel(_company.Connection).DefaultSettings;
                Assert.Equal((int)CylaLia.Tools.BatchManager.Settings.ActionBatchManager.Authorization, saved.ActionValue);
                Assert.Equal("supervisor", saved.LoginAuthorization);
            }
        }

        [Fact]
        public void ADimensionQueryOfATransactionIsSaved()
        {
            const string sql = "SELECT \"OcrCode\" FROM \"OOCR\" WHERE \"OcrCode\" = @WhsCode";
            using (var form = Open())
            {
                // Dimension queries are enabled and Deliveries chosen before the handler, which
                // reads both.
                Ui.Field<CheckBox>(form, "chbManagerEnableDimensionsSQL").Checked = true;
                Ui.Field<ComboBox>(form, "cmbManagerEnableDimensionsSQL").SelectedValue = CylaLia.Tools.Documents.TransactionWMS.Deliveries;
                // The first step answers the dimensions dialog; the SQL editor that its
                // CostingCode2 button opens is handed the second step.
                var messages = Ui.Click(form, "btnManagerEnableDimensionsSQLLoad_Click",
                    dimensions =>
                    {
                        // The button is found by its Name, which also ends the stored key.
                        Ui.AllControls(dimensions).OfType<Button>().Single(b => b.Name == "CostingCode2").PerformClick();
                        Ui.Press(dimensions, "Save");
                    },
                    editor => Ui.SaveQuery(editor, sql));
                Assert.Equal(new[] { "Save successfully" }, messages);
                // Key parts: "DimensionsSQL" + "Deliveries" + "CostingCode2".
                Assert.Equal(sql, Stored("DimensionsSQLDeliveriesCostingCode2"));
            }
        }

        [Fact]
        public void TheCustomQueriesATransactionUsesAreSaved()
        {
            using (var form = Open())
            {
                // Custom queries are enabled before the handler, which reads the option.
                Ui.Field<CheckBox>(form, "chbManagerCustomQueryEnabled").Checked = true;
                // The first press fills the transaction list; the next opens the query kinds of the chosen one.
                Assert.Empty(Ui.Click(form, "btnManagerCustomQueryLoad_Click"));
                // GRPODocument becomes the transaction part of the key asserted below.
                Ui.Field<ComboBox>(form, "cmbManagerCustomQueryTransaction").SelectedValue = CylaLia.Tools.Documents.TransactionWMS.GRPODocument;
                string queryType = null;
                var messages = Ui.Click(form, "btnManagerCustomQueryLoad_Click", queries =>
                {
                    // The first checkbox of the dialog is taken; its Name is the query type part
                    // of the key.
                    var status = Ui.AllControls(queries).OfType<CheckBox>().First();
                    queryType = status.Name;
                    status.Checked = true;
                    Ui.Press(queries, "Save");
                    // Close is called after Save, so the dialog is closed even if Save leaves it
                    // open.
                    queries.Close();
                });
                Assert.Equal(new[] { "Save successfully" }, messages);
                // Key parts: "CustomQueryConfigReader" + "GRPODocument" + the checkbox's Name; the
                // value is the checkbox state as text.
                Assert.Equal("True", Stored("CustomQueryConfigReaderGRPODocument" + queryType));
            }
        }

        [Fact]
        public void ACheckPointValidationOfATransactionIsSavedWithItsCompareValue()
        {
            using (var form = Open())
            {
                Ui.Field<CheckBox>(form, "chbManagerCheckPointValidationEnabled").Checked = true;
                // The first press fills the transaction list; the next opens the check points of the chosen one.
                Assert.Empty(Ui.Click(form, "btnManagerCheckPointValidationLoad_Click"));
                // The transaction selected after the first press becomes part of both keys
                // asserted below.
                var transaction = Ui.Field<ComboBox>(form, "cmbManagerCheckPointValidationTransaction").SelectedValue.ToString();
                string checkPoint = null;
                var messages = Ui.Click(form, "btnManagerCheckPointValidationLoad_Click", checkPoints =>
                {
                    // The first checkbox of the dialog; its Name is the check point's name.
                    var status = Ui.AllControls(checkPoints).OfType<CheckBox>().First();
                    checkPoint = status.Name;
                    status.Checked = true;
                    // The compare value's box (beside its caption box of the same name).
                    Ui.Field<Control>(checkPoints, "pnlTextBox").Controls.OfType<TextBox>().Single(t => t.Name == checkPoint).Text = "12";
                    // Save stores the check point's state and its compare value; Close then ends
                    // the dialog.
                    Ui.Press(checkPoints, "Save");
                    checkPoints.Close();
                });
                Assert.Equal(new[] { "Save successfully" }, messages);
                // Key parts: "CheckPointValidationConfigReader" + transaction + check point.
                Assert.Equal("True", Stored("CheckPointValidationConfigReader" + transaction + checkPoint));
                // The compare value key repeats the "CheckPointValidationConfigReader" prefix
                // after "CheckPointValidationConfigReaderCompareValue".
                Assert.Equal("12", Stored("CheckPointValidationConfigReaderCompareValueCheckPointValidationConfigReader" + transaction + checkPoint));
            }
        }

        [Fact]
        public void APackagingInstructionWithARowAndARuleForItAreSaved()
        {
            // The WMS install's code counters (InstallDbService) and its procedure CT_WMS_CodeGenerator, here in
            // PostgreSQL's words: the stand-in does not take HANA's procedure text (Definitions/Procedures/HANA).
            foreach (var table in new[] { "CT_WMS_OPKI", "CT_WMS_OPCR" })
                _company.Execute("INSERT INTO \"@CT_WMS_OCGN\" (\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES (@p0, @p0, @p1, '0')", table, table);
            // The procedure adds one to the table's U_LastCode and left-pads it with zeros to
            // CodeLength, returning it through the INOUT Code parameter. Starting from '0' with a
            // length of 20, it returns "00000000000000000001".
            _company.Execute(@"CREATE OR REPLACE PROCEDURE ""CT_WMS_CodeGenerator"" (TableName varchar, CodeLength int, INOUT ""Code"" varchar DEFAULT NULL) LANGUAGE plpgsql AS $$
BEGIN
    UPDATE ""@CT_WMS_OCGN"" SET ""U_LastCode"" = lpad((""U_LastCode""::bigint + 1)::text, CodeLength, '0') WHERE ""U_Table"" = TableName RETURNING ""U_LastCode"" INTO ""Code"";
END $$;");
            // The counters and procedure are created before the form opens, so the packaging forms
            // can number new rows.
            using (var form = Open())
            {
                string instruction = null;
                // Steps are taken in the order the dialogs appear: the rules form, then the list
                // it opens, then the definition opened by the list's New.
                var messages = Ui.Click(form, "btnPackagingInstruction_Click", rules =>
                {
                    // button1_Click opens the list dialog; by the time it returns, the list and
                    // definition steps have run and the instruction row exists.
                    rules.GetType().GetMethod("button1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rules, new object[] { rules, EventArgs.Empty });
                    // Reads the code of the instruction that was just saved; a scalar query
                    // returns only the first row.
                    instruction = (string)_company.Scalar("SELECT \"Code\" FROM \"@CT_WMS_OPKI\"");
                    // After this private handler runs, the rules grid's BindingSource holds a rule
                    // at index 0, which the test fills in.
                    rules.GetType().GetMethod("toolStripMenuItem1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rules, new object[] { rules, EventArgs.Empty });
                    var grid = Ui.Field<DataGridView>(rules, "dataGridView1");
                    var rule = (PackagingRulesModel)((BindingSource)grid.DataSource)[0];
                    rule.ItemCode = "PALLETISED";
                    // The rule points at the new instruction by its generated code.
                    rule.PackId = instruction;
                    rule.Type = "I";
                    // The rules form's private Save is called directly before the form is closed.
                    rules.GetType().GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rules, new object[] { rules, EventArgs.Empty });
                    rules.Close();
                }, list =>
                {
                    Ui.Press(list, "New");
                    list.Close();
                }, definition =>
                {
                    // Adds the first layer row to the definition grid.
                    Ui.Field<ToolStripMenuItem>(definition, "addRowToolStripMenuItem").PerformClick();
                    var grid = Ui.Field<DataGridView>(definition, "dgvRows");
                    // Count is set as a double, the type later read back from U_Count.
                    grid.Rows[0].Cells["Count"].Value = 40d;
                    var size = Ui.Field<NumericUpDown>(definition, "numericMaxPackSize");
                    size.Value = 40;
                    // Writes the control's value to the bound source now, rather than waiting for
                    // the control to validate, which setting Value in code does not bring about.
                    size.DataBindings["Value"].WriteValue();
                    Ui.Press(definition, "Save");
                });
                // No message box is expected anywhere along this chain of dialogs.
                Assert.Empty(messages);
                // This is the first code from a counter that started at '0'.
                Assert.Equal("00000000000000000001", instruction);
                Assert.Equal(40d, System.Convert.ToDouble(_company.Scalar("SELECT \"U_MaxPackSize\" FROM \"@CT_WMS_OPKI\" WHERE \"Code\" = @p0", instruction)));
                // The instruction is stored as not an SU, with "N".
                Assert.Equal("N", _company.Scalar("SELECT \"U_IsSU\" FROM \"@CT_WMS_OPKI\" WHERE \"Code\" = @p0", instruction));
                // The count is stored on layer 1 of the instruction's rows in "@CT_WMS_PKI1".
                Assert.Equal(40d, System.Convert.ToDouble(_company.Scalar("SELECT \"U_Count\" FROM \"@CT_WMS_PKI1\" WHERE \"Code\" = @p0 AND \"U_Layer\" = 1", instruction)));
                // The rule's own code comes from the OPCR counter, so it is also the first value.
                Assert.Equal(instruction, _company.Scalar("SELECT \"U_PackId\" FROM \"@CT_WMS_OPCR\" WHERE \"Code\" = '00000000000000000001' AND \"U_ItemCode\" = 'PALLETISED' AND \"U_Type\" = 'I'"));
            }
        }

        [Fact]
        public void ABinStoredToCopyTheWarehouseSettingsOpensWithTheOtherFlagAndLoadLocked()
        {
            // The form reads bins from OBIN; the table is created only if missing, and a bin is
            // added for warehouse BINWHS.
            _company.Execute("CREATE TABLE IF NOT EXISTS \"OBIN\" (\"WhsCode\" varchar(8), \"BinCode\" varchar(228))");
            _company.Execute("INSERT INTO \"OBIN\" (\"WhsCode\", \"BinCode\") VALUES ('BINWHS', 'BINWHS-A1')");
            // The stored bin settings mark the bin as enabled and copying the warehouse settings.
            var stored = new List<CylaLia.Tools.BatchManager.BatchManagerBinModel> { new CylaLia.Tools.BatchManager.BatchManagerBinModel { BinCode = "BINWHS-A1", Enabled = true, CopyWhsSettings = true } };
            // The bin form is built directly from its model, with the connection, the warehouse
            // and the stored bin list.
            using (var form = new CustomCofiguration.BatchManager.Forms.BinSelectionForm(new CustomCofiguration.BatchManager.Forms.ModelForm.BinSelectionFormModel(_company.Connection, "BINWHS", stored)))
            {
                form.Show();
                Application.DoEvents();
                var row = Ui.Field<DataGridView>(form, "dataGridView").Rows[0];
                // With copying turned on, both the copy-default-settings cell and the
                // settings-load cell of the bin's row are read-only.
                Assert.True(row.Cells[Ui.Field<DataGridViewColumn>(form, "colCopyDefaultSettings").Index].ReadOnly);
                Assert.True(row.Cells[Ui.Field<DataGridViewColumn>(form, "colSettingsLoad").Index].ReadOnly);
            }
        }
    }
}
