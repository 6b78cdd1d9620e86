/*
 * Holds the document-list state of the weighting board view model: the loaded documents, the
 * selected document, a line count, an active-documents flag, command-menu visibility and the
 * board's commands. Selecting a document loads its lines and shows the command menu only for
 * documents whose status is "In Progress". Every property here except IssuePickManager raises
 * PropertyChanged with its own name.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.PickAndPack;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model.Weighting
{
    internal partial class WeightingMenageBoardModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at 100 and is exposed through DocLines, which notifies on every assignment.
        /// </summary>
        private int _docLines = 100;

        private WeightingDocument _selectedDocument;

        public bool IsCommandMenuVisible
        {
            get
            {
                return _isCommandMenuVisible;
            }
            set
            {
                _isCommandMenuVisible = value;
                OnPropertyChanged("IsCommandMenuVisible");
            }
        }
        private bool _IsActiveDocumentsChecked;

        private ObservableCollection<WeightingDocument> _documents;

        private IssuePickManager _issuePickManager;

        private bool _isCommandMenuVisible;

        public WeightingDocument SelectedDocument
        {
            get
            {
                return _selectedDocument;
            }
            set
            {
                // The menu is hidden before the new value is examined, so a null selection or any
                // status other than "In Progress" leaves it hidden.
                IsCommandMenuVisible = false;
                _selectedDocument = value;
                if (SelectedDocument != null)
                {
                    // The field is assigned first, so LoadDocumentLines sees the new selection; it
                    // is skipped when the selection is cleared to null.
                    LoadDocumentLines();
                }

                if (_selectedDocument != null)
                {
                    // This is an exact, case-sensitive string match; any other spelling keeps the
                    // menu hidden.
                    if (_selectedDocument?.U_Status == "In Progress")
                    {
                        IsCommandMenuVisible = true;
                    }
                }

                // Raised last, after the lines are loaded and the menu visibility is settled.
                OnPropertyChanged("SelectedDocument");
            }
        }

        public int DocLines
        {
            get
            {
                return _docLines;
            }
            set
            {
                _docLines = value;
                OnPropertyChanged("DocLines");
            }
        }

        public bool IsActiveDocumentsChecked
        {
            get
            {
                return _IsActiveDocumentsChecked;
            }
            set
            {
                _IsActiveDocumentsChecked = value;
                OnPropertyChanged("IsActiveDocumentsChecked");
            }
        }

        public ObservableCollection<WeightingDocument> Documents
        {
            get
            {
                return _documents;
            }
            set
            {
                _documents = value;
                OnPropertyChanged("Documents");
            }
        }

        public IssuePickManager IssuePickManager
        {
            get
            {
                return _issuePickManager;
            }
            set
            {
                // No PropertyChanged is raised here, so bindings do not see a replaced manager.
                _issuePickManager = value;
            }
        }

        public BaseCommand Cancel { get; set; }
        public BaseCommand ContinueWeightProcess { get; set; }
        public BaseCommand FilterDocuments { get; set; }
        public BaseCommand CloseDocument { get; set; }
        public BaseCommand RemoveLine { get; set; }
        public EmployeePanelModel Parent { get; internal set; }

        public WeightingMenageBoardModel()
        {
            Cancel = new BaseCommand(ExecCancel);
            ContinueWeightProcess = new BaseCommand(CanContinueWeightProcess, ExecContinueWeightProcess);
            FilterDocuments = new BaseCommand(CanFilterDocuments, ExecFilterDocuments);
            // Reuses the CanContinueWeightProcess predicate, so closing a document and continuing
            // weighing share the same enablement condition.
            CloseDocument = new BaseCommand(CanContinueWeightProcess, ExecCloseDocument);
            RemoveLine= new BaseCommand(CanRemoveLine, ExecRemoveLine);
        }
    }
}
