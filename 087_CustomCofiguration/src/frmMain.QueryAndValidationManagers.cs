/*
 * Event handlers for several configuration sections of the main form: batch queue transactions and
 * default settings, workflow step settings, custom queries, check point validation, a weight
 * service connection test, pop-up timer SQL, dimensions, document signing and new SU header SQL.
 * Most handlers first make sure `_connection` exists through `GetConnection` and stop when it is
 * still null. Transaction combo boxes are filled lazily on their first click, and each list is
 * narrowed by `IsPFInstalled` so that entries marked for the other variant are removed. Results
 * from the dialogs go either through `_configWriter.SetValue` followed by a single `Update`, or
 * through a model's own `Save`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using CylaLia.Base.Managers;
using CylaLia.Base.BatchManager;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.PopUpOptions;
using CylaLia.Base.PopUpOptions.Timer;
using CustomCofiguration.CheckPoinValidation.Forms;
using CustomCofiguration.CustomQuery.Forms;
using CustomCofiguration.Dimensions;
using CustomCofiguration.Forms;
using CustomCofiguration.Forms.DataStructures;
using CustomCofiguration.PackagingSettings;
using CylaLia.Base.WorkflowStepSettings;
using CylaLia.Tools.CustomConfig;
using CylaLia.Tools.Documents;
using CylaLia.Tools.ExtraFieldSQL;
using Microsoft.AspNet.SignalR.Client;

namespace CustomCofiguration
{
	public partial class frmMain : Form
	{
		#region BATCH MANAGER

		private void btnManagerBatchQueueManagerSelectTransaction_Click(object sender, EventArgs e)
		{
			// `_connection` is checked again after `GetConnection`, so the handler stops quietly
			// when no connection became available.
			if (_connection == null) GetConnection();
			if (_connection == null) return;

			var _dataSource =
				new List<ColumnSelectionData>();
			// Each supported transaction becomes an unchecked selection row, with the enum key as
			// text and the label as description.
			foreach (var value in CylaLia.Tools.BatchManager.BatchManagerSupported.Manager.ListSupportedTransaction)
			{
				_dataSource.Add(new ColumnSelectionData(value.Key.ToString(), value.Value, false));
			}
			// Only entries for the installed variant are kept: with PF installed, descriptions
			// containing "SAP" are removed, and otherwise those containing "PF" are removed.
			if (_connection.IsPFInstalled)
			{
				_dataSource.RemoveAll(prp => prp.Description.Contains("SAP"));
			}
			else
			{
				_dataSource.RemoveAll(prp => prp.Description.Contains("PF"));
			}
			// The currently enabled transactions are passed in as the preselection. A null result
			// leaves the model and the combo box unchanged.
			var _SelectString = ShowColumnsSelection("", "", "Batch Manager Transaction", _batchManagerModel.ListEnableTransaction.ToArray(), null, true, false, "", 665, 570, _dataSource, false);
			if (_SelectString != null)
			{
				// `Item1` is a semicolon-joined selection, so "A;B" becomes the list ["A","B"],
				// which replaces the previous enabled list.
				_batchManagerModel.ListEnableTransaction = _SelectString.Item1.Split(';').ToList();
				_batchManagerModel.Save();
				// The combo box is reloaded after saving so that it shows only the newly enabled
				// transactions.
				LoadDataSourceToCmbManagerBatchQueueManagerTransactions();
				MessageBox.Show("Save successfully");
			}
		}
		private void btnManagerBatchQueueManagerLoadDefaultSettings_Click(object sender, EventArgs e)
		{
			if (_connection == null) GetConnection();
			if (_connection == null) return;
			var _form = new CustomCofiguration.BatchManager.Forms.SettingsForm(_batchManagerModel.DefaultSettings, true, _connection.IsPFInstalled);
			_form.ShowDialog();
			// The form's data is read and saved whatever the dialog result was. Only the
			// confirmation message depends on OK.
			_batchManagerModel.DefaultSettings = _form.GetDataForm();
			_batchManagerModel.Save();
			// Controls whose behaviour follows the default settings are refreshed from the values
			// just saved.
			LoadBehaviorControlFromDefaultSettingsBatchQueueManager();
			if (_form.DialogResult == DialogResult.OK)
				MessageBox.Show("Save successfully");
		}
		private void btnManagerBatchQueueManagerLoad_Click(object sender, EventArgs e)
		{
			// When the list has never been loaded, the combo box's click handler is run to fill
			// it, and no form opens on this press.
			if (cmbManagerBatchQueueManagerTransactions.DataSource == null)
			{
				cmbManagerBatchQueueManagerTransactions_Click(null, EventArgs.Empty);
				return;
			}
			// An empty list means no transaction has been enabled yet, so the user is pointed to
			// the two setup buttons.
			if ((cmbManagerBatchQueueManagerTransactions.DataSource as List<KeyValuePair<TransactionWMS, string>>).Count == 0)
			{
				MessageBox.Show("You must first selecting transaction." + Environment.NewLine + "Click \"Set Transactions\" or \"Set Default Settings\".");
				return;
			}
			// `SelectedValue` holds the `TransactionWMS` key, and `Text` holds its display label,
			// which is used as the form's title.
			var _SelectTransaction = (TransactionWMS)(cmbManagerBatchQueueManagerTransactions.SelectedValue);
			var _TypeName = cmbManagerBatchQueueManagerTransactions.Text;
			var _conect = GetConnection();

			var _form = new CustomCofiguration.BatchManager.Forms.WarehousesSelectionForm(new CustomCofiguration.BatchManager.Forms.ModelForm.WarehouseSelectionFormModel(_conect, _SelectTransaction, _batchManagerModel));
			
			_form.SetNameFormFromTransactionName(_TypeName);
			_form.ShowDialog();
			if (_form.DialogResult == DialogResult.OK)
				MessageBox.Show("Save successfully");
			else
				_batchManagerModel = new BatchManagerModel(_connection);
		}

		#endregion BATCH MANAGER

		#region GENERAL

		private void btnManagerWorkflowStepSettingsLoad_Click(object sender, EventArgs e)
		{
			if (cmbManagerWorkflowStepSettingsTransaction.DataSource == null)
			{
				cmbManagerWorkflowStepSettingsTransaction_Click(null,EventArgs.Empty);
				return;
			}
			var _SelectTransaction = (TransactionWMS)(cmbManagerWorkflowStepSettingsTransaction.SelectedValue);
			// The form is owned by this window because `ShowDialog(this)` is used.
			var _form = new CustomCofiguration.Forms.WorkflowStepSettingForm(_connection, _SelectTransaction);
			_form.ShowDialog(this);
			if (_form.DialogResult == DialogResult.OK)
			{
				// Every returned key/value pair is written to the configuration, and `Update` runs
				// once after all of them.
				var retVal = _form.ReturnValue();
				foreach (var keyValuePair in retVal)
				{
					_configWriter.SetValue(keyValuePair.Key, keyValuePair.Value);
				}
				_configWriter.Update();
				MessageBox.Show("Save successfully");
			}
		}
		private void cmbManagerWorkflowStepSettingsTransaction_Click(object sender, EventArgs e)
		{
			// The list is loaded only on the first click. Later clicks keep the existing data
			// source and its selection.
			if (cmbManagerWorkflowStepSettingsTransaction.DataSource == null)
			{
				if (_connection == null) GetConnection();
				if (_connection == null) return;
				LoadDataSourceToCmbManagerWorkflowStepSettingsTransaction();
			}
		}
		private void LoadDataSourceToCmbManagerWorkflowStepSettingsTransaction()
		{
			if (_connection != null)
			{
				var _dataSource = WorkflowStepSettings.Manager.GetListSupportedTransaction();
				if (_connection.IsPFInstalled)
				{
					_dataSource.RemoveAll(prp => prp.Value.Contains("SAP"));
				}
				else
				{
					_dataSource.RemoveAll(prp => prp.Value.Contains("PF"));
				}
				// `ValueMember` is set to "Key" so that `SelectedValue` returns the
				// `TransactionWMS` key that the Load handler casts.
				cmbManagerWorkflowStepSettingsTransaction.ValueMember = "Key";
				cmbManagerWorkflowStepSettingsTransaction.DisplayMember = "Value";
				cmbManagerWorkflowStepSettingsTransaction.DataSource = _dataSource;
			}
		}
		private void btnPackagingInstruction_Click(object sender, EventArgs e)
		{
			// `GetConnection`'s return value is passed straight in, without the null check the
			// other handlers use.
			var _form = new PackagingRulesForm(GetConnection());
			_form.ShowDialog();
		}

		#endregion GENERAL

		#region CUSTOM QUERY

		private void chbManagerCustomQueryEnable_CheckedChanged(object sender, EventArgs e)
		{
			if (chbManagerCustomQueryEnabled.Checked)
			{
				btnManagerCustomQueryLoad.Enabled = true;
				cmbManagerCustomQueryTransaction.Enabled = true;
				return;
			}
			btnManagerCustomQueryLoad.Enabled = false;
			cmbManagerCustomQueryTransaction.Enabled = false;
			// Clearing the data source makes the next combo click reload the list, because the
			// click handler loads only when it is null.
			cmbManagerCustomQueryTransaction.DataSource = null;
		}
		private void cmbManagerCustomQueryTransaction_Click(object sender, EventArgs e)
		{
			if (cmbManagerCustomQueryTransaction.DataSource == null)
			{
				if (_connection == null) GetConnection();
				if (_connection == null) return;
				LoadDataSourceToCmbManagerCustomQueryTransaction();
			}
		}
		private void LoadDataSourceToCmbManagerCustomQueryTransaction()
		{
			if (_connection != null)
			{
				// Unlike the workflow list, the custom query list is built with the current
				// connection.
				var _dataSource = CylaLia.Base.CustomQuery.Configuration.CustomQuerySupported.Manager.GetListSupportedTransactions(_connection);
				if (_connection.IsPFInstalled)
				{
					_dataSource.RemoveAll(prp => prp.Value.Contains("SAP"));
				}
				else
				{
					_dataSource.RemoveAll(prp => prp.Value.Contains("PF"));
				}
				cmbManagerCustomQueryTransaction.ValueMember = "Key";
				cmbManagerCustomQueryTransaction.DisplayMember = "Value";
				cmbManagerCustomQueryTransaction.DataSource = _dataSource;
			}
		}
		private void btnManagerCustomQueryLoad_Click(object sender, EventArgs e)
		{
			if (cmbManagerCustomQueryTransaction.DataSource == null)
			{
				cmbManagerCustomQueryTransaction_Click(null, EventArgs.Empty);
				return;
			}
			var _SelectTransaction = (TransactionWMS)(cmbManagerCustomQueryTransaction.SelectedValue);
			// The query list type for the selected transaction is looked up and handed to the
			// editor together with the transaction.
			var _form = new CustomQueryTransactionForm(_SelectTransaction, CylaLia.Base.CustomQuery.Configuration.CustomQuerySupported.Manager.GetQueryListType(_SelectTransaction), _connection);
			_form.ShowDialog();
		}

		#endregion CUSTOM QUERY

		#region CHECK POINT VALIDATION

		private void chbManagerCheckPointValidationEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (chbManagerCheckPointValidationEnabled.Checked)
			{
				btnManagerCheckPointValidationLoad.Enabled = true;
				cmbManagerCheckPointValidationTransaction.Enabled = true;
				return;
			}
			btnManagerCheckPointValidationLoad.Enabled = false;
			cmbManagerCheckPointValidationTransaction.Enabled = false;
			cmbManagerCheckPointValidationTransaction.DataSource = null;
		}
		private void cmbManagerCheckPointValidationTransaction_Click(object sender, EventArgs e)
		{
			if (cmbManagerCheckPointValidationTransaction.DataSource == null)
			{
				if (_connection == null) GetConnection();
				if (_connection == null) return;
				LoadDataSourceToCmbManagerCheckPointValidationTransactio();
			}
		}
		private void LoadDataSourceToCmbManagerCheckPointValidationTransactio()
		{
			if (_connection != null)
			{
				var _dataSource = CylaLia.Base.CheckPointValidation.Configuration.CheckPointValidationSupported.Manager.GetListSupportedTransactions();
				if (_connection.IsPFInstalled)
				{
					_dataSource.RemoveAll(prp => prp.Value.Contains("SAP"));
				}
				else
				{
					_dataSource.RemoveAll(prp => prp.Value.Contains("PF"));
				}
				cmbManagerCheckPointValidationTransaction.ValueMember = "Key";
				cmbManagerCheckPointValidationTransaction.DisplayMember = "Value";
				cmbManagerCheckPointValidationTransaction.DataSource = _dataSource;
			}
		}
		private void btnManagerCheckPointValidationLoad_Click(object sender, EventArgs e)
		{
			if (cmbManagerCheckPointValidationTransaction.DataSource == null)
			{
				cmbManagerCheckPointValidationTransaction_Click(null, EventArgs.Empty);
				return;
			}
			var _SelectTransaction = (TransactionWMS)(cmbManagerCheckPointValidationTransaction.SelectedValue);
			// The check point list type belonging to the chosen transaction tells the form which
			// check points it can configure.
			var _form = new CheckPointValidConfigForm(_SelectTransaction, CylaLia.Base.CheckPointValidation.Configuration.CheckPointValidationSupported.Manager.GetCheckPointListType(_SelectTransaction), _connection);
			_form.ShowDialog();
		}

		#endregion CHECK POINT VALIDATION

		#region CONNECTION TO CTWEIGHT SERVICE

		private void chbCommonWebAdressCTWeightService_CheckedChanged(object sender, EventArgs e)
		{
			// The address box and the connect button are enabled together with the checkbox.
			tbxCommonWebAdressCTWeightService.Enabled = chbCommonWebAdressCTWeightService.Checked;
			btnCommonConnectCTWeightService.Enabled = chbCommonWebAdressCTWeightService.Checked;
		}
		private void btnCommonConnectCTWeightService_Click(object sender, EventArgs e)
		{
			try
			{
				// `false` is reported as a failure, and a timeout or any other exception is shown
				// together with its message.
				if(ConnectCTWeightService(tbxCommonWebAdressCTWeightService.Text))
					MessageBox.Show("Connected successfully");
				else
					MessageBox.Show("Connected fail");
			}
			catch (Exception ex) 
			{
				MessageBox.Show("Connected fail. Message: " + ex.Message);
			}
		}
		private bool ConnectCTWeightService(string adress)
		{
			adress = adress.StartsWith("http", StringComparison.InvariantCultureIgnoreCase) ? adress : "http://" + adress;

			var hubConnection = new HubConnection(adress);
			// The "WeightHub" proxy must be created before `Start`, because the SignalR client
			// registers hubs only before the connection starts.
			var myHub = hubConnection.CreateHubProxy("WeightHub");
			// `Start` is not awaited. The loop below polls `State` until the connection reaches
			// Connected.
			hubConnection.Start();

			Stopwatch _timer = new Stopwatch();
			_timer.Start();
			// The loop returns `false` as soon as the state is Disconnected, and it throws once
			// more than 10 seconds have passed without reaching Connected.
			while (hubConnection.State != ConnectionState.Connected)
			{
				if (hubConnection.State == ConnectionState.Disconnected)
				{
					return false;
				}
				if (_timer.Elapsed > TimeSpan.FromSeconds(10))
				{
					_timer.Stop();
					throw new Exception("Connection timeout");
				}
			}
			_timer.Stop();
			// After a successful connection the hub is stopped and disposed straight away, because
			// this only tests that the address can be reached.
			hubConnection.Stop();
			hubConnection.Dispose();
			return true;
		}

		#endregion CONNECTION TO CTWEIGHT SERVICE

		#region POPUP ON ITEM VALIDATION

		private void btnPFPickOrderPopUpTimerLoadSQL_Click(object sender, EventArgs e)
		{
			// The form is prefilled with the stored query, and the parameter list it shows depends
			// on the check point chosen in the combo box.
			var form = new QuerySQLForm();
			var _SqlText = _configReader.ReadValue("PFPickOrderPopUpTimerSQL");
			var parameters = new List<KeyValuePair<string, string>>();
			// These three parameters are offered for every enabled check point.
			parameters.Add(Parameters.DocumentSeries);
			parameters.Add(Parameters.PFPickOrderDocEntry);
			parameters.Add(Parameters.MorDocEntry);
			switch ((CheckPointTimerEnum)(cmbPFPickOrderPopUpTimerCheckPoint.SelectedValue))
			{
				case CheckPointTimerEnum.Disabled:
					MessageBox.Show("Option not available");
					return;
				// OnSU adds four line-level parameters. OnSUWithQuantity adds the same four plus
				// Quantity, which makes 7 and 8 parameters in total.
				case CheckPointTimerEnum.OnSU:
					parameters.Add(Parameters.ItemCode);
					parameters.Add(Parameters.WhsCode);
					parameters.Add(Parameters.MorLineNum);
					parameters.Add(Parameters.PFPickOrderLineNum);
					break;
				case CheckPointTimerEnum.OnSUWithQuantity:
					parameters.Add(Parameters.ItemCode);
					parameters.Add(Parameters.WhsCode);
					parameters.Add(Parameters.MorLineNum);
					parameters.Add(Parameters.PFPickOrderLineNum);
					parameters.Add(Parameters.Quantity);
					break;
			}
			form.SqlQueryText = _SqlText;
			// The description tells the user which result columns are expected: a "Message" text
			// column followed by an integer "Interval".
			form.Description = "Return first column type nvarchar name \"Message\", second type int name \"Interval\" ";
			form.ParametersAndDescription.AddRange(parameters);
			form.LoadDataForm();
			// The query is saved under the same key it was read from, and only when the dialog
			// returns OK.
			if (form.DialogResult == DialogResult.OK)
			{
				_configWriter.SetValue("PFPickOrderPopUpTimerSQL", form.SqlQueryText);
				_configWriter.Update();
			}
		}
		/// <summary>
		/// Builds the query the same way as the pick order handler, but with the receipt's document
		/// entry and line number and its own configuration key.
		/// </summary>
		private void btnPFPickReceiptPopUpTimerLoadSQL_Click(object sender, EventArgs e)
		{
			var form = new QuerySQLForm();
			var _SqlText = _configReader.ReadValue("PFPickReceiptPopUpTimerSQL");
			var parameters = new List<KeyValuePair<string, string>>();
			parameters.Add(Parameters.DocumentSeries);
			parameters.Add(Parameters.PFPickReceiptDocEntry);
			parameters.Add(Parameters.MorDocEntry);
			switch ((CheckPointTimerEnum)(cmbPFPickReceiptPopUpTimerCheckPoint.SelectedValue))
			{
				case CheckPointTimerEnum.Disabled:
					MessageBox.Show("Option not available");
					return;
				case CheckPointTimerEnum.OnSU:
					parameters.Add(Parameters.ItemCode);
					parameters.Add(Parameters.WhsCode);
					parameters.Add(Parameters.MorLineNum);
					parameters.Add(Parameters.PFPickReceiptLineNum);
					break;
				case CheckPointTimerEnum.OnSUWithQuantity:
					parameters.Add(Parameters.ItemCode);
					parameters.Add(Parameters.WhsCode);
					parameters.Add(Parameters.MorLineNum);
					parameters.Add(Parameters.PFPickReceiptLineNum);
					parameters.Add(Parameters.Quantity);
					break;
			}
			form.SqlQueryText = _SqlText;
			form.Description = "Return first column type nvarchar name \"Message\", second time interval value type int name \"Interval\" ";
			form.ParametersAndDescription.AddRange(parameters);
			form.LoadDataForm();
			if (form.DialogResult == DialogResult.OK)
			{
				_configWriter.SetValue("PFPickReceiptPopUpTimerSQL", form.SqlQueryText);
				_configWriter.Update();
			}
		}
		private bool PopUpTimerEnabled()
		{
			// Returns `false` only when both the pick order and the pick receipt check points are
			// Disabled. If either one is active, it returns `true`.
			if ((CheckPointTimerEnum)(cmbPFPickOrderPopUpTimerCheckPoint.SelectedValue) == CheckPointTimerEnum.Disabled &&
				(CheckPointTimerEnum)(cmbPFPickReceiptPopUpTimerCheckPoint.SelectedValue) == CheckPointTimerEnum.Disabled)
			{
				return false;
			}
			return true;
		}

		#endregion POPUP ON ITEM VALIDATION

		#region DIMENSIONS

		private void chbManagerEnableDimensionsSQL_CheckedChanged(object sender, EventArgs e)
		{
			if (chbManagerEnableDimensionsSQL.Checked)
			{
				cmbManagerEnableDimensionsSQL.Enabled = true;
				btnManagerEnableDimensionsSQLLoad.Enabled = true;
				return;
			}
			cmbManagerEnableDimensionsSQL.Enabled = false;
			btnManagerEnableDimensionsSQLLoad.Enabled = false;
		}
		private void btnManagerEnableDimensionsSQLLoad_Click(object sender, EventArgs e)
		{
			// `SelectedItem` is the whole key/value pair, and only its `TransactionWMS` key is
			// handed to the form.
			var Transaction = (KeyValuePair<TransactionWMS, string>)cmbManagerEnableDimensionsSQL.SelectedItem;
			var form = new DimensionsForm(_connection, Transaction.Key); ;
			if (form.ShowDialog()== DialogResult.OK)
			{
				MessageBox.Show("Save successfully");
			}
		}

		#endregion

		#region SIGN DOCUMENTS

		private void chbSignaturedDocumentEnable_CheckedChanged(object sender, EventArgs e)
		{
			if (chbManagerSignaturedDocument.Checked)
			{
				btnManagerSignaturedDocumentLoad.Enabled = true;
				return;
			}
			btnManagerSignaturedDocumentLoad.Enabled = false;
		}
		private void btnSignaturedDocument_Click(object sender, EventArgs e)
		{
			// `RemoveEmptyEntries` makes an empty setting produce an empty array instead of one
			// blank entry.
			var DisplaySelectString = _configReader.ReadValue("ManagerEnableSignaturedDocumentTransactionsDisplay").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			var RequiredSelectString = _configReader.ReadValue("ManagerEnableSignaturedDocumentTransactionsRequired").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			if (_connection == null) GetConnection();
			if (_connection == null) return;
			// The `_connection` check comes after the reads, so both settings are read even when
			// no connection is available.
			var _dataSource = new List<ColumnSelectionData>();
			foreach (var value in SignatureDocumentManager.Manager.ListSupportedTransaction)
			{
				_dataSource.Add(new ColumnSelectionData(value.Key.ToString(), value.Value, false));
			}
			if (_connection.IsPFInstalled)
			{
				_dataSource.RemoveAll(prp => prp.Description.Contains("SAP"));
			}
			else
			{
				_dataSource.RemoveAll(prp => prp.Description.Contains("PF"));
			}
			// The saved Display list is the preselection, and the Required list fills the extra
			// "Required" column.
			var _SelectString = ShowColumnsSelection("", "", "Signing the Document", DisplaySelectString, RequiredSelectString, true, true, "", 665, 570, _dataSource, false,defColumnName: "Required");
			if (_SelectString != null)
			{
				// `Item1` holds the selected transactions and `Item2` the ones marked Required.
				// Both are written before a single `Update`.
				_configWriter.SetValue("ManagerEnableSignaturedDocumentTransactionsDisplay", _SelectString.Item1);
				_configWriter.SetValue("ManagerEnableSignaturedDocumentTransactionsRequired", _SelectString.Item2);
				_configWriter.Update();
				MessageBox.Show("Save successfully");
			}
		}
		#endregion SIGN DOCUMENTS

		#region EDIT SOURCE IN CB
		private void btnManagerEnableNewSUHeader_Click(object sender, EventArgs e)
		{
			if (cmbManagerEnableNewSUHeader.DataSource == null)
			{
				cmbManagerEnableNewSUHeader_Click(null, new EventArgs());
				// Unlike the other Load buttons, this one continues to open the editor once
				// loading has filled the list, and it stops only when the list is still empty.
				if (cmbManagerEnableNewSUHeader.DataSource == null) return;
			}
			// The transaction key is used as a string, which is how the config reader looks
			// queries up and saves them.
			var Transaction = cmbManagerEnableNewSUHeader.SelectedValue.ToString();
			var _Cofing = new CylaLia.Base.Managers.NewSUHeaderConfigReader();
			var _form = new QuerySQLForm();
			// The editor is prefilled with the query stored for this transaction and with the
			// parameters that transaction supports.
			_form.SqlQueryText = _Cofing.GetSQLQueryForTransaction(_connection, Transaction);
			_form.ParametersAndDescription.AddRange(_Cofing.PrepareListParametersToUseInSQLQuery(Transaction));

			_form.LoadDataForm();
			if (_form.DialogResult == DialogResult.OK)
			{
				// The edited query is saved through the same reader, for the same connection and
				// transaction.
				_Cofing.SaveSQLQueryForTransaction(_connection,Transaction, _form.SqlQueryText);
				MessageBox.Show("Save successfully");
			}
		}
		private void cmbManagerEnableNewSUHeader_Click(object sender, EventArgs e)
		{
			if (cmbManagerEnableNewSUHeader.DataSource == null)
			{
				// Here `GetConnection`'s return value is checked directly, rather than
				// `_connection`.
				if (GetConnection() == null) return;
				// This list is not filtered by `IsPFInstalled`, unlike the other transaction
				// lists.
				var _dataSource = CylaLia.Base.Managers.NewSUHeaderConfigReader.Manager.ListTransaction;
				cmbManagerEnableNewSUHeader.ValueMember = "Key";
				cmbManagerEnableNewSUHeader.DisplayMember = "Value";
				cmbManagerEnableNewSUHeader.DataSource = _dataSource;
			}
		}
		/// <summary>
		/// Nothing happens when the selection changes. The chosen transaction is read only when the
		/// Load button is pressed.
		/// </summary>
		private void cmbManagerEnableNewSUHeader_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		#endregion

		private void cmbManagerExtraFieldSQLInMainListItemOnTransaction_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
		
		private void cmbManagerSapLineFields_SelectedIndexChanged(object sender, EventArgs e)
		{
			
		}
		private void btLoadBatchSerialGenerators_Click(object sender, EventArgs e)
		{
			// The form receives the shared configuration reader, writer and connection, and this
			// handler saves nothing itself.
			var form=new CustomCofiguration.Forms.GeneratorsSPForm(_configReader,_configWriter,_connection);
			form.ShowDialog();
		}

		protected override void Dispose(bool disposing)
		{
			// Designer-created components are disposed only on an explicit dispose, not during
			// finalization. Then the base `Form` releases its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
