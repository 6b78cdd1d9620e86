using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.UI.Forms;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess;
using PFEnums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.PDC.Data.Model.Weighting
{
    internal partial class WeightingMenageBoardModel
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private WeightDocument _document;

        private ObservableCollection<WeightDocumentLine> _documentLines;

        /// <summary>
        /// The selected document's weighings (removed ones are not shown).
        /// </summary>
        public ObservableCollection<WeightDocumentLine> DocumentLines
        {
            get { return _documentLines; }
            set
            {
                _documentLines = value;
                OnPropertyChanged("DocumentLines");
            }
        }

        private WeightDocumentLine _selectedLine;

        public WeightDocumentLine SelectedLine
        {
            get { return _selectedLine; }
            set
            {
                _selectedLine = value;
                OnPropertyChanged("SelectedLine");
            }
        }

        /// <summary>
        /// Reads the selected document from the plug-in and shows its active lines.
        /// </summary>
        private void LoadDocumentLines()
        {
            try
            {
                // .Result blocks this thread until the plug-in answers. A null document or a null
                // line list both end as an empty board.
                _document = BaseModel.AppEngineClient.Commands.GetWeightDocument(SelectedDocument.DocEntry).Result;
                // Removed lines stay on the document with their status changed, so they are
                // filtered out here instead of vanishing.
                DocumentLines = new ObservableCollection<WeightDocumentLine>((_document?.Lines ?? new System.Collections.Generic.List<WeightDocumentLine>())
                    .Where(p => p.U_LineStatus != PFEnums.WeightDocumentLineStatus.Removed));
            }
            catch (Exception ex)
            {
                // On failure the list is cleared, so the lines of the previously selected document
                // are never left on show.
                DocumentLines = new ObservableCollection<WeightDocumentLine>();
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        private void ExecCancel(object param)
        {
            (param as Window)?.Close();
        }

        private bool CanContinueWeightProcess(object param)
        {
            // Only a document whose status is exactly "In Progress" can be continued; the
            // comparison is case-sensitive.
            return SelectedDocument != null && SelectedDocument.U_Status == "In Progress";
        }

        /// <summary>
        /// Opens the weighing wizard on the selected document, with the order's materials for its operation.
        /// </summary>
        private void ExecContinueWeightProcess(object param)
        {
            try
            {
                var doc = SelectedDocument;
                var manager = new WeightingManager { OprCode = doc.OprCode };
                manager.IssuePickManager = new IssuePickManager(doc.RscCode, BaseModel.CManager, null);
                // The routing operation code comes from the order's resource line for this
                // document. A missing row or a non-numeric value throws, and the catch below
                // leaves the wizard unopened.
                int rtgOprCode = int.Parse(BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                        $"SELECT \"U_RtgOprCode\" FROM \"@CT_PF_MOR16\" WHERE \"DocEntry\" = {doc.MorEntry} AND \"U_LineNum\" = {doc.BaseRscLine}")
                    .Result.First.U_RtgOprCode.Value.ToString());
                manager.IssuePickManager.GetAvailbleItems(doc.OprCode, rtgOprCode, doc.MorEntry);
                manager.IssuePickManager.LoadMaterialHistory(doc.MorEntry);
                manager.ConnectToHub();
                manager.CreateDocument(doc.DocEntry);
                // The order number and base item are copied from the board's row onto the
                // manager's document before Initialize runs.
                manager.SelectedDocument.MorNum = doc.MorNum;
                manager.SelectedDocument.BaseItemCode = doc.BaseItemCode;
                manager.Initialize();

                var window = new WeightWizardWindow();
                window.DataContext = manager;
                // ShowDialog blocks until the wizard closes. The board then reloads, so status
                // changes made in the wizard show up.
                MainWindow.WeightWizardWindow = window;
                window.ShowDialog();
                LoadDocuments();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        private bool CanFilterDocuments(object param)
        {
            return true;
        }

        private void ExecFilterDocuments(object param)
        {
            LoadDocuments();
        }

        /// <summary>
        /// Closes the selected weight document in the plug-in and reloads the board.
        /// </summary>
        private void ExecCloseDocument(object param)
        {
            try
            {
                // The document is read again rather than reusing _document, so the update starts
                // from the plug-in's current state.
                var document = BaseModel.AppEngineClient.Commands.GetWeightDocument(SelectedDocument.DocEntry).Result;
                document.U_Status = PFEnums.WeightDocumentStatus.Closed;
                // Wait blocks until the save finishes, so the reload below already shows the
                // closed status.
                BaseModel.AppEngineClient.Commands.UpdateWeightDocument(document.DocEntry.ToString(), document).Wait();
                LoadDocuments();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        private bool CanRemoveLine(object param)
        {
            // A line can be removed only from an in-progress document. The line comes from the
            // command parameter, or from the selection when there is none.
            return CanContinueWeightProcess(param) && (param as WeightDocumentLine ?? SelectedLine) != null;
        }

        /// <summary>
        /// Marks the weighing as removed (lines are kept, not deleted) and shows the document again.
        /// </summary>
        private void ExecRemoveLine(object param)
        {
            try
            {
                var line = param as WeightDocumentLine ?? SelectedLine;
                var document = BaseModel.AppEngineClient.Commands.GetWeightDocument(SelectedDocument.DocEntry).Result;
                // The line is matched by U_LineNum on the fresh copy. If it is no longer there,
                // nothing is saved and the list is not reloaded.
                var stored = document.Lines?.FirstOrDefault(p => p.U_LineNum == line.U_LineNum);
                if (stored == null)
                    return;
                stored.U_LineStatus = PFEnums.WeightDocumentLineStatus.Removed;
                // The whole document is written back; only the one line's status differs.
                BaseModel.AppEngineClient.Commands.UpdateWeightDocument(document.DocEntry.ToString(), document).Wait();
                LoadDocumentLines();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }
    }
}
