using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.PDC.Data.Model
{
    // A property line's behaviour that its callers (PropertiesModel, QCPropertiesModel) use: the
    // predefined texts ("words") a line may take, the edit
    // tracking that enables the windows' save commands, the QC pass/fail rule and the write-back of
    // an edited line to its check list.
    public partial class PropertyLine : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// (code, name, "code - name") of each predefined text the line may take.
        /// </summary>
        public ObservableCollection<Tuple<string, string, string>> Words { get; set; } = new ObservableCollection<Tuple<string, string, string>>();

        /// <summary>
        /// True while the line is being loaded: its values are then neither edits nor a reason to
        /// work out pass/fail again. Initialize (or the QC screen's unblocking) ends it.
        /// </summary>
        public bool BlockPassFailUpdate { get; set; } = true;

        private double _CurrentValue;
        public double CurrentValue
        {
            get { return _CurrentValue; }
            set { _CurrentValue = value; Edited("CurrentValue"); UpdatePassFail(); }
        }

        private bool _Checked;
        public bool Checked
        {
            get { return _Checked; }
            set { _Checked = value; Edited("Checked"); }
        }

        private string _CurrentRemarks;
        public string CurrentRemarks
        {
            get { return _CurrentRemarks; }
            set { _CurrentRemarks = value; Edited("CurrentRemarks"); }
        }

        private Tuple<string, string, string> _SelectedCurrentWord;
        public Tuple<string, string, string> SelectedCurrentWord
        {
            get { return _SelectedCurrentWord; }
            set
            {
                _SelectedCurrentWord = value;
                if (value != null)
                {
                    CurrentWordCode = value.Item1;
                    CurrentWordName = value.Item2;
                }
                Edited("SelectedCurrentWord");
                UpdatePassFail();
            }
        }

        private string _PassFail;
        public string PassFail
        {
            get { return _PassFail; }
            set { _PassFail = value; Edited("PassFail"); }
        }

        private string _ReasonCode;
        public string ReasonCode
        {
            get { return _ReasonCode; }
            set { _ReasonCode = value; Edited("ReasonCode"); }
        }

        public double ValueFrom { get; set; }

        public double ValueTo { get; set; }

        private void Edited(string name)
        {
            OnPropertyChanged(name);
            if (BlockPassFailUpdate)
                return;
            ChangesBeenMade = true;
            if (Parent != null) Parent.Update = true;
            if (QCParent != null) QCParent.Update = true;
        }

        /// <summary>
        /// QC lines only: a line with a reference passes when the tested text is the reference
        /// text; any other line passes when its tested value meets the expression
        /// (BT, EQ, NE, GT, GE, LT, LE) against ValueFrom/ValueTo.
        /// </summary>
        private void UpdatePassFail()
        {
            if (QCParent == null || BlockPassFailUpdate)
                return;
            bool pass;
            if (HasReference)
                pass = string.Equals(CurrentWordCode, WordCode, StringComparison.CurrentCultureIgnoreCase);
            else
            {
                switch (BaseExpression)
                {
                    case "BT": pass = CurrentValue >= ValueFrom && CurrentValue <= ValueTo; break;
                    case "NE": pass = CurrentValue != ValueFrom; break;
                    case "GT": pass = CurrentValue > ValueFrom; break;
                    case "GE": pass = CurrentValue >= ValueFrom; break;
                    case "LT": pass = CurrentValue < ValueFrom; break;
                    case "LE": pass = CurrentValue <= ValueFrom; break;
                    default: pass = CurrentValue == ValueFrom; break;
                }
            }
            PassFail = pass ? "Pass" : "Fail";
        }

        /// <summary>
        /// The end of loading: from now on a change is an edit.
        /// </summary>
        public void Initialize()
        {
            ChangesBeenMade = false;
            BlockPassFailUpdate = false;
        }

        public void LoadOperationWords() { LoadWords(Query.GetAvailableOperationsPropertiesWords); }

        public void LoadResourcesWords() { LoadWords(Query.GetAvailableResourcesPropertiesWords); }

        public void LoadIOPropertiesWords() { LoadWords(Query.GetAvailableIOWord); }

        public void LoadItemPropertiesWords() { LoadWords(Query.GetAvailbleItemPropertieWords); }

        public void LoadTestPropertiesWords() { LoadWords(Query.GetAvailableTestPropertiesWords); }

        /// <summary>
        /// The predefined texts of the line's property (the query's Code and Name), with the
        /// current one selected.
        /// </summary>
        private void LoadWords(Query query)
        {
            var text = QueryBase.GetQuery(query, BaseModel.Configuration.IsHana).Replace("@PrpCode", "'" + (propertyCode ?? "").Replace("'", "''") + "'");
            var rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(text).Result;
            var words = new ObservableCollection<Tuple<string, string, string>>();
            foreach (var row in rows)
            {
                string code = row.Code.Value;
                string name = row.Name.Value;
                words.Add(new Tuple<string, string, string>(code, name, $"{code} - {name}"));
            }
            Words = words;
            OnPropertyChanged("Words");
            string current = SelectedCurrentWord != null ? SelectedCurrentWord.Item1 : CurrentWordCode;
            _SelectedCurrentWord = Words.FirstOrDefault(w => w.Item1 == current) ?? _SelectedCurrentWord;
            OnPropertyChanged("SelectedCurrentWord");
        }

        /// <summary>
        /// Stores an edited line in its check list (operation, resource and tooling, input/output
        /// or item details) as checked by the logged-in employee.
        /// </summary>
        public void Update()
        {
            Update(BaseModel.EmployeeID);
        }

        /// <summary>
        /// As Update, checked by the given employee (the window's "save as").
        /// </summary>
        public void Update(EmplInfo info)
        {
            Update(info.EmplID);
        }

        private void Update(int emplID)
        {
            if (!ChangesBeenMade)
                return;
            var commands = BaseModel.AppEngineClient.Commands;
            YesNoType isChecked = Checked ? YesNoType.Yes : YesNoType.No;
            string wordCode = SelectedCurrentWord?.Item1;
            switch (Type)
            {
                case ReportType.Operation:
                    var operation = commands.GetOperationCheckList(PCode).Result;
                    operation.U_Value = CurrentValue; operation.U_Checked = isChecked; operation.U_CurrentWordCode = wordCode; operation.U_CurrentRemarks = CurrentRemarks; operation.U_EmplID = emplID;
                    commands.UpdateOperationCheckList(PCode, operation).Wait();
                    break;
                case ReportType.Properties:
                case ReportType.Tooling:
                    var resource = commands.GetResourceCheckList(PCode).Result;
                    resource.U_Value = CurrentValue; resource.U_Checked = isChecked; resource.U_CurrentWordCode = wordCode; resource.U_CurrentRemarks = CurrentRemarks; resource.U_EmplID = emplID;
                    commands.UpdateResourceCheckList(PCode, resource).Wait();
                    break;
                case ReportType.InputOutput:
                    var io = commands.GetInputOutputCheckList(PCode).Result;
                    io.U_Value = CurrentValue; io.U_Checked = isChecked; io.U_CurrentWordCode = wordCode; io.U_CurrentRemarks = CurrentRemarks; io.U_EmplID = emplID;
                    commands.UpdateInputOutputCheckList(PCode, io).Wait();
                    break;
                case ReportType.ItemDetails:
                    var item = commands.GetItemPropertyCheckList(PCode).Result;
                    item.U_Value = CurrentValue; item.U_Checked = isChecked; item.U_CurrentWordCode = wordCode; item.U_CurrentRemarks = CurrentRemarks; item.U_EmplID = emplID;
                    commands.UpdateItemPropertyCheckList(PCode, item).Wait();
                    break;
            }
            ChangesBeenMade = false;
        }
    }
}
