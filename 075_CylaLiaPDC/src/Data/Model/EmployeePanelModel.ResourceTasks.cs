/*
 * Finds which resource is active on a document line and which operators are logged on to it. It
 * also starts or pauses the time-registration entries in TimeEntries in bulk, either all of them
 * or only those for one resource code. Run and setup first write to the database any entry that
 * has no code yet. They then start only the entries registered for that phase that are not in
 * downtime. Pausing ends whichever phase each entry is in, and BarcodeStatus raises change
 * notification for bindings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using System.ComponentModel;
using CylaLia.Barcode.Decoder;
using CylaLia.Scanner.USBKeyboardEmulation;
using TimeTempRegEntry = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;

namespace CylaLia.PDC.Data.Model
{
    public partial class EmployeePanelModel : INotifyPropertyChanged
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Looks up the active resource on line ln of document de. It then returns the operators
        /// logged on to that resource as (full name, U_BaseNum, U_Type) tuples. When
        /// DisableWarningResourceOccupied is set, the list comes back empty and the operator query
        /// is skipped.
        /// </summary>
        private List<Tuple<string, int, string>> CheckResourceAvalibility(int de, int ln, out string ResourceCode)
        {
            dynamic mor16 = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(string.Format(@"SELECT ""U_RscCode"" FROM ""@CT_PF_MOR16"" WHERE ""DocEntry"" = {0} AND ""U_LineNum"" = {1} AND ""U_Active"" = 'Y'", de, ln)).Result;
            ResourceCode = string.Empty;

            // Any failure reading the first row, such as an empty result, is swallowed.
            // ResourceCode then stays empty, and the translated exception below is thrown instead.
            try
            {
                ResourceCode = mor16.First.U_RscCode.Value;
            }
            catch { }

            if (string.IsNullOrEmpty(ResourceCode))
                throw new Exception(Translations.CheckResourceMsg);

            List<Tuple<string, int, string>> operators = new List<Tuple<string, int, string>>();

            if (DisableWarningResourceOccupied) return operators;

            string query = QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.GetActiveOperatorForResource, BaseModel.Configuration.IsHana);
            // Single quotes are doubled, so a code like A'B becomes 'A''B' and stays one string
            // literal in the query.
            query = query.Replace("@RscCode", "'" + ResourceCode.Replace("'", "''") + "'");

            dynamic operatorLogged = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(query).Result;
            foreach (var op in operatorLogged)
            {
                string fullName = op.firstName.Value + " " + op.lastName.Value;
                // Convert.ToInt32 throws here if U_BaseNum is not numeric, which aborts the whole
                // lookup.
                Tuple<string, int, string> CombinedQuery = new Tuple<string, int, string>(fullName, Convert.ToInt32(op.U_BaseNum.Value), op.U_Type.Value);
                operators.Add(CombinedQuery);
            }
            return operators;
        }

        /// <summary>
        /// Starts the run phase for entries on resourceCode, or for every entry when resourceCode
        /// is null or empty. Entries with RunRegister 0 or in downtime are left alone. Nothing
        /// happens when GetEnableDateTimeMode returns true.
        /// </summary>
        private void RunAllTasks(string resourceCode)
        {
            if (GetEnableDateTimeMode())
                return;

            // Runs before any StartRun call, so entries without a code are written to the database
            // before they are started.
            AddNotExistTaskToDB();
            IEnumerable<TimeRegistryEntry> tasksToRun;

            if (string.IsNullOrEmpty(resourceCode))
            {
                tasksToRun = TimeEntries;
            }
            else
            {
                tasksToRun = TimeEntries.Where(p => p.ResourceCode == resourceCode);
            }

            foreach (var task in tasksToRun)
            {
                if (task.RunRegister != 0)
                {
                    if (task.ActualInProgress != "DownTime")
                    {
                        task.StartRun();
                    }
                }

            }
        }
        /// <summary>
        /// Writes each entry whose code is empty to the database, with "O" as the status argument,
        /// empty line and material lists, true, and two empty strings.
        /// </summary>
        private void AddNotExistTaskToDB()
        {
            IEnumerable<TimeRegistryEntry> tasksToRun;
            tasksToRun = TimeEntries.Where(t => string.IsNullOrEmpty(t.code));
            foreach (var item in tasksToRun)
            {

                item.AddEntryToDatabase(item.MorDocEntry, item.MorDocNum, item.EmployeeID,
                "O", item.OperationCode, item.OperationName, item.OperationSequence, item.ResourceCode, item.ResourceLineNum, new List<TimeTempRegEntry.TimeTempRegLines>(),
                new List<TimeTempRegEntry.TimeTempMaterials>(), true, "", "");
            }
        }
        /// <summary>
        /// Follows the same flow as RunAllTasks, but for the setup phase, and is gated by
        /// SetupRegister instead of RunRegister.
        /// </summary>
        private void SetupAllTasks(string resourceCode)
        {
            if (GetEnableDateTimeMode())
                return;

            AddNotExistTaskToDB();
            IEnumerable<TimeRegistryEntry> tasksToRun;

            if (string.IsNullOrEmpty(resourceCode))
            {
                tasksToRun = TimeEntries;
            }
            else
            {
                tasksToRun = TimeEntries.Where(p => p.ResourceCode == resourceCode);
            }

            foreach (var task in tasksToRun)
            {
                if (task.SetupRegister != 0)
                {
                    if (task.ActualInProgress != "DownTime")
                    {
                        task.StartSetup();
                    }
                }

            }
        }

        /// <summary>
        /// Unlike run and setup, pausing writes no missing entries first. Each entry in setup or
        /// run time is ended and its ActualInProgress is cleared, so a later run or setup can start
        /// it again. Entries in downtime or with no phase are not touched.
        /// </summary>
        private void PauseAllTasks(string resourceCode)
        {
            if (GetEnableDateTimeMode())
                return;

            IEnumerable<TimeRegistryEntry> tasksToRun;

            if (string.IsNullOrEmpty(resourceCode))
            {
                tasksToRun = TimeEntries;
            }
            else
            {
                tasksToRun = TimeEntries.Where(p => p.ResourceCode == resourceCode);
            }

            foreach (var task in tasksToRun)
            {
                if (task.ActualInProgress == "SetupTime")
                {
                    task.EndSetup();
                    task.ActualInProgress = "";
                }
                else if (task.ActualInProgress == "RunTime")
                {
                    task.EndRun();
                    task.ActualInProgress = "";
                }
            }
        }

        private BarcodeCommandStatus _barcodeStatus;
        public BarcodeCommandStatus BarcodeStatus
        {
            get
            {
                return _barcodeStatus;
            }
            set
            {
                _barcodeStatus = value;
                // Raises PropertyChanged after the field is updated, so bound views read the new
                // status.
                OnPropertyChanged("BarcodeStatus");
            }
        }
    }
}
