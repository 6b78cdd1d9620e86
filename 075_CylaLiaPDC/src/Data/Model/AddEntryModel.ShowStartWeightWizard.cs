/*
 * Opens the weighing wizard for a resource history row. It prepares the parent's shared weight
 * manager with the row's operation, a pick manager loaded with available items and material
 * history, and a hub connection. It then resumes this employee's started weighing document for
 * that order line, or creates a new one, and shows the window modally. Queries wait synchronously
 * on their tasks, and any exception is logged rather than rethrown.
 */
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.Data.Model.ResourceManagment;
using CylaLia.PDC.Data.Model.Weighting;
using CylaLia.PDC.UI.Forms;
using NLog;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Windows.Controls;
namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        private async void ShowStartWeightWizard(object param)
        {
            try
            {
                // A parameter that is not an RscHistoryLineData, including null, falls back to the
                // currently selected row; with neither, nothing happens.
                if (!(param is RscHistoryLineData selectedRow)) selectedRow = this.SelectedRow;
                if (selectedRow != null)
                {
                    var weightWizardWindow = new WeightWizardWindow();
                    var weightManager = this.Parent.WeightManager;
                    weightManager.OprCode = selectedRow.OprCode;
                    weightManager.IssuePickManager = new IssuePickManager(SelectedResource.RscCode, BaseModel.CManager, null);
                    // The routing operation code stored on the matching order line is parsed as an
                    // int and used as the line id when collecting available items.
                    int lineId = int.Parse(BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_RtgOprCode\" FROM \"@CT_PF_MOR16\" WHERE \"DocEntry\" = {selectedRow.DocEntry} AND \"U_LineNum\" = {selectedRow.RscLine}").Result.First.U_RtgOprCode.Value);
                    weightManager.IssuePickManager.GetAvailbleItems(selectedRow.OprCode, lineId, selectedRow.DocEntry);
                    weightManager.IssuePickManager.LoadMaterialHistory(selectedRow.DocEntry);
                    weightManager.ConnectToHub();
                    string description = string.Empty;

                    // CHECK IF DOCUMENT EXISTS FOR SELECTED HISTORY LINE
                    var existedDocEntries = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"DocEntry\" FROM \"@CT_PF_OWDC\" WHERE \"U_MorEntry\" = {selectedRow.DocEntry} AND \"U_BaseRscLineNum\" = {selectedRow.RscLine} AND \"U_EmpID\" = {this.Parent.EmplID} AND \"U_Status\" = 'ST'").Result;
                    // -1 marks that no started ('ST') document exists; if several match, the last
                    // one returned is resumed.
                    var docEntryInt = -1;
                    foreach (var item in existedDocEntries)
                        docEntryInt = int.Parse(item.DocEntry.Value);

                    if (docEntryInt == -1)
                    {
                        description = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_Description\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {selectedRow.DocEntry}").Result.First.U_Description.Value;
                        // A new document is labelled with the item code and the order description,
                        // for example "ITEM1 - Mixing".
                        weightManager.CreateDocument(selectedRow.DocEntry, selectedRow.DocNum, $"{selectedRow.ItemCode} - {description}", selectedRow.OprCode, selectedRow.RscLine);
                    }
                    else
                        weightManager.CreateDocument(docEntryInt);

                    weightManager.SelectedDocument.MorNum = selectedRow.DocNum;
                    // The description is read again so that resumed documents also receive the
                    // order number and label.
                    description = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_Description\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {selectedRow.DocEntry}").Result.First.U_Description.Value;
                    weightManager.SelectedDocument.BaseItemCode = $"{selectedRow.ItemCode} - {description}";
                    weightManager.Initialize();
                    weightWizardWindow.DataContext = weightManager;
                    MainWindow.WeightWizardWindow = weightWizardWindow;
                    BaseModel.SetScannerKey(weightWizardWindow);
                    // ShowDialog blocks until the wizard closes.
                    weightWizardWindow.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }
        }
    }
}
