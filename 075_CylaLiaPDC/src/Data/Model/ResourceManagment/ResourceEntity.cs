/*
 * Turns ResourceDetailsRow query rows into a per-resource view model: each row whose RscCode
 * matches ResourceCode becomes a TaskInfo carrying run progress in minutes. InitDetails builds the
 * task list from scratch, while UpdateDetails reconciles the existing list by matching row
 * TempCode to TaskInfo.Code, adding, updating and dropping tasks. Both finish by pointing
 * CurrentTask at the first task and refreshing HasMultiTasks and NrOfHistoryLines. Setters raise
 * PropertyChanged so bound views refresh, and the OpenHistory command attaches a
 * ResourceHistoryModel for this resource to the main window's model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using CylaLia.PDC.Data.Base;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using NLog;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.PDC.Data.Model.ResourceManagment
{
    public class ResourceEntity : System.ComponentModel.INotifyPropertyChanged, System.ICloneable
    {
        #region Logger
        /// <summary>
        /// One logger shared by all instances, used only by ExecOpenHistory.
        /// </summary>
        static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion
        private TaskInfo _CurrentTask;
        private bool _HasMultiTasks;
        private int _NrOfHistoryLines;

        public ResourceEntity(String RscCode, String RscName, String GrpCode, String GrpName)
        {
            ResourceCode = RscCode;
            ResourceName = RscName;
            GroupCode = GrpCode;
            GroupName = GrpName;

            // Wires the history command to ExecOpenHistory, so every instance can open its own
            // history.
            OpenHistory = new BaseCommand(ExecOpenHistory);
        }

        private async void LoadTasks()
        {
          
        }

        public BaseCommand OpenHistory { get; set; }

        public override string ToString()
        {
            return ResourceCode;
        }
        public String ResourceCode { get; set; }
        public String ResourceName { get; set; }

        public String GroupCode { get; set; }
        public String GroupName { get; set; }
        /// <summary>
        /// Example: GroupCode "G1" and GroupName "Press" give "(G1) Press".
        /// </summary>
        public String ResourceGroupName { get { return string.Format("({0}) {1}", GroupCode, GroupName); } }

        /// <summary>
        /// Backing list for Tasks; assigning it directly skips the change notification.
        /// </summary>
        public List<TaskInfo> _Task { get; set; }
        public List<TaskInfo> Tasks { get { return _Task; } set { _Task = value; OnPropertyChanged("Tasks"); } }
        public TaskInfo CurrentTask { get { return _CurrentTask; } set { _CurrentTask = value; OnPropertyChanged("CurrentTask"); } }
        public bool HasMultiTasks { get { return _HasMultiTasks; } set { _HasMultiTasks = value; OnPropertyChanged("HasMultiTasks"); } }
        public int NrOfHistoryLines { get { return _NrOfHistoryLines; } set { _NrOfHistoryLines = value; OnPropertyChanged("NrOfHistoryLines"); } }

        /// <summary>
        /// Rows for other resources are ignored, so one shared result list can be passed to every
        /// resource.
        /// </summary>
        public async void InitDetails(List<ResourceDetailsRow> details)
        {
            //get rows only for this resource
            var filteredDetails = details.Where(p => p.RscCode == this.ResourceCode).ToArray();
            var list = new List<TaskInfo>();
            foreach (var item in filteredDetails)
            {
                TaskInfo newTask = new TaskInfo();
                newTask.DocNum = item.MorNum.ToString();
                newTask.DocEntry = item.MorEntry;
                newTask.EmplId =  item.EmplID;
                newTask.EmplName = item.EmplName;
                // Time already booked plus the run in progress gives the actual run time.
                newTask.RunActual = item.BookedRun + item.CurrentRun;
                // Any downtime status other than NoDowntime shows as "D" in place of the resource
                // status.
                newTask.Status = item.DTStatus == Enums.DownTimeStatus.NoDowntime ? item.RscStatus : "D";
                newTask.RscCode = item.RscCode;
                newTask.Code = item.TempCode;
                newTask.OperationDescription = $"({item.OprSequence}) {item.OprCode}-{item.OprName}";
                newTask.ItemCode = item.ItemCode;
                newTask.ItemName = item.ItemName;
                newTask.PlannedQty = item.PlannedQty;
                newTask.ActualQty = item.ActualQty;
                newTask.WholeTask = item.RunTotal.TotalMinutes;
                // Minutes elapsed since the run started, capped at the planned total. Example:
                // RunTotal 60 min, started 90 min ago, gives 90, capped to 60; with 45 min actual,
                // CurrentValue is 45 and TimeDifference is -15 min.
                newTask.ScheduledValue = (DateTime.Now - item.RunStartTime).TotalMinutes;
                if (newTask.ScheduledValue > newTask.WholeTask)
                {
                    newTask.ScheduledValue = newTask.WholeTask;
                }
                newTask.CurrentValue = newTask.RunActual.TotalMinutes;
                newTask.TimeDifference = TimeSpan.FromMinutes(newTask.CurrentValue - newTask.ScheduledValue);
                list.Add(newTask);
            }
            // Replacing the whole list raises the Tasks notification once, not per task.
            Tasks = list;

            if (Tasks.Count >= 1)
            {
                CurrentTask = Tasks[0];
            }

            HasMultiTasks = Tasks.Count > 1;
            // Reads the history line count for this resource on each call.
            NrOfHistoryLines = ResourceHistoryModel.GetHistoryLinesNumber(this.ResourceCode);
        }

        private void ExecOpenHistory(object param)
        {
            try
            {
                // A DataContext that isn't a BaseModel makes MainModel null; the resulting
                // exception lands in the general catch below and is only logged.
                var window = MainWindow.GlobalWindow;
                BaseModel MainModel = window.DataContext as BaseModel;
                var model = new ResourceHistoryModel(this.ResourceCode);
                MainModel.EmployeeModel.ManagmentModel.RscHistoryModel = model;
                model.Visible = true;

            }
            catch (AggregateException ex)
            {
                // The inner exception is logged when present because it holds the real cause.
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }

        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // The handler is copied first so an unsubscribe between the null check and the call
            // can't leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Tasks must already be set, by InitDetails or Clone, or the lookup below throws on a null
        /// list.
        /// </summary>
        internal async void UpdateDetails(List<ResourceDetailsRow> details)
        {
            var filteredDetails = details.Where(p => p.RscCode == this.ResourceCode);
            var foundTasks = new List<TaskInfo>();
            
            foreach (var item in filteredDetails)
            {
                // A row whose TempCode is new adds a task; a later row with the same TempCode then
                // finds and updates that task instead of adding another.
                var task = Tasks.FirstOrDefault(p => p.Code == item.TempCode);
                if(task==null)
                {
                    var newTask = new TaskInfo();
                    newTask.DocNum = item.MorNum.ToString();
                    newTask.DocEntry = item.DocEntry;
                    newTask.RscLine=item.RscLine;
                    newTask.EmplId = item.EmplID;
                    newTask.EmplName = item.EmplName;
                    newTask.RunActual = item.BookedRun + item.CurrentRun;
                    newTask.Status = item.DTStatus == Enums.DownTimeStatus.NoDowntime ? item.RscStatus : "D";
                    newTask.RscCode = item.RscCode;
                    newTask.Code = item.TempCode;
                    newTask.OperationDescription = $"({item.OprSequence}) {item.OprCode}-{item.OprName}";
                    newTask.ItemCode = item.ItemCode;
                    newTask.ItemName = item.ItemName;
                    newTask.PlannedQty = item.PlannedQty;
                    newTask.ActualQty = item.ActualQty;
                    newTask.WholeTask = item.RunTotal.TotalMinutes;
                    newTask.ScheduledValue = (DateTime.Now - item.RunStartTime).TotalMinutes;
                    if (newTask.ScheduledValue > newTask.WholeTask)
                    {
                        newTask.ScheduledValue = newTask.WholeTask;
                    }
                    newTask.CurrentValue = newTask.RunActual.TotalMinutes;
                    newTask.TimeDifference = TimeSpan.FromMinutes(newTask.CurrentValue - newTask.ScheduledValue);
                    // Tasks is changed in place, so no Tasks notification is raised; only the
                    // properties set at the end notify.
                    this.Tasks.Add(newTask);
                    foundTasks.Add(newTask);
                    
                }
                else
                {
                    // Found tasks are kept as the same objects, so references held elsewhere stay
                    // valid.
                    foundTasks.Add(task);
                    //Update exiting case
                    task.Status = item.DTStatus == Enums.DownTimeStatus.NoDowntime ? item.RscStatus : "D";
                    task.RunActual = item.BookedRun + item.CurrentRun;
                    task.PlannedQty = item.PlannedQty;
                    task.ActualQty = item.ActualQty;
                    task.WholeTask = item.RunTotal.TotalMinutes;
                    task.ScheduledValue = (DateTime.Now - item.RunStartTime).TotalMinutes;
                    if (task.ScheduledValue > task.WholeTask)
                    {
                        task.ScheduledValue = task.WholeTask;
                    }
                    task.CurrentValue = task.RunActual.TotalMinutes;
                    task.TimeDifference = TimeSpan.FromMinutes(task.CurrentValue - task.ScheduledValue);

                }
            }

            // Tasks not matched by any current row are collected into an array first, because
            // removing from the list while a query over it is still enumerating would throw.
            var taskToDelete = Tasks.Where(p => !foundTasks.Contains(p)).ToArray();

            foreach (var t in taskToDelete)
            {
                Tasks.Remove(t);
            }

            HasMultiTasks = Tasks.Count > 1;
            // Cleared first so that an empty list leaves no removed task as current.
            CurrentTask = null;

            if (Tasks.Count >= 1)
            {
                CurrentTask = Tasks[0];
            }
            NrOfHistoryLines = ResourceHistoryModel.GetHistoryLinesNumber(this.ResourceCode);
        }

        public object Clone()
        {
            // The copy shares only the code and name fields and starts with an empty task list.
            var tmp = new ResourceEntity(ResourceCode, ResourceName, GroupCode, GroupName);
            tmp.Tasks = new List<TaskInfo>();
            return tmp;
        }
    }

    abstract class ResourceEntityGroupDescription : System.ComponentModel.GroupDescription
    {
        /// <summary>
        /// Defers to the base comparison unchanged.
        /// </summary>
        public override bool NamesMatch(object groupName, object itemName)
        {
            return base.NamesMatch(groupName, itemName);
        }
    }
}
