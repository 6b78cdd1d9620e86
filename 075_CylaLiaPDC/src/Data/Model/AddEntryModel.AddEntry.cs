/*
 * Opens the weighing wizard for one order resource line, taken from the command parameter or the
 * selected row. The parent's weighting manager gets the line's operation code and a fresh issue
 * pick manager loaded with the available items and material history, and then connects to the hub.
 * An existing document with status 'ST' for the same order, line and employee is reopened;
 * otherwise a new document is created. The wizard then shows modally, and any exception is logged
 * at fatal level.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.Data.Model.ResourceManagment;
using CylaLia.PDC.Data.Model.Weighting;
using CylaLia.PDC.UI.Forms;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        private async void AddEntry(object param)
        {
            try
            {
                // A parameter that is not a history line falls back to the selected row; with
                // neither, the method returns without doing anything.
                if (!(param is RscHistoryLineData data))
                    data = SelectedRow;
                if (data == null)
                    return;
                WeightWizardWindow window = new WeightWizardWindow();
                WeightingManager weightingManidger = Parent.WeightManager;

                weightingManidger.OprCode = data.OprCode;

                weightingManidger.IssuePickManager =
                    new IssuePickManager(SelectedResource.RscCode, BaseModel.CManager, null);

                // Reads the routing operation code from the first matching row and parses it as an
                // int; an empty result or non-numeric value throws and goes to the catch.
                int uoprCode = (int.Parse(BaseModel.AppEngineClient.Commands
                    .GetQueryResult<dynamic>(
                        $"SELECT \"U_RtgOprCode\" FROM \"@CT_PF_MOR16\" WHERE \"DocEntry\" = {data.DocEntry} AND \"U_LineNum\" = {data.RscLine}")
                    .Result.First.U_RtgOprCode.Value));
                weightingManidger.IssuePickManager.GetAvailbleItems(data.OprCode, uoprCode, data.DocEntry);
                weightingManidger.IssuePickManager.LoadMaterialHistory(data.DocEntry);

                weightingManidger.ConnectToHub();


                var uDescription = string.Empty;


                var result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                    $"SELECT \"DocEntry\" FROM \"@CT_PF_OWDC\" WHERE \"U_MorEntry\" = {data.DocEntry} AND \"U_BaseRscLineNum\" = {data.RscLine} AND \"U_EmpID\" = {Parent.EmplID} AND \"U_Status\" = 'ST'").Result;

                // -1 means no started document was found; if several rows match, the last one read
                // wins.
                int docEntry = -1;
                foreach (var item in result)
                {
                    docEntry = int.Parse(item.DocEntry.Value);
                }

                if (docEntry == -1)
                {
                    uDescription = (BaseModel.AppEngineClient.Commands
                        .GetQueryResult<dynamic>(
                            $"SELECT \"U_Description\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {data.DocEntry}")
                        .Result.First.U_Description.Value);

                    // The new document's label is the item code and order description joined as
                    // "code - description".
                    weightingManidger.CreateDocument(data.DocEntry, data.DocNum,
                        $@"{data.ItemCode} - {uDescription}",
                        data.OprCode,
                        data.RscLine);
                }
                else
                {
                    weightingManidger.CreateDocument(docEntry);
                }


                // These fields are set after both branches, so a reopened document also gets the
                // order number and label.
                weightingManidger.SelectedDocument.MorNum = data.DocNum;

                uDescription = (BaseModel.AppEngineClient.Commands
                    .GetQueryResult<dynamic>(
                        $"SELECT \"U_Description\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {data.DocEntry}").Result
                    .First
                    .U_Description.Value);


                weightingManidger.SelectedDocument.BaseItemCode = $@"{data.ItemCode} - {uDescription}";
                // Initialize runs only after the selected document's fields are filled in.
                weightingManidger.Initialize();

                window.DataContext = weightingManidger;
                MainWindow.WeightWizardWindow = window;
                BaseModel.SetScannerKey(window);

                // ShowDialog blocks until the wizard closes.
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Fatal, ex.Message, ex);
            }
        }
    }
}
