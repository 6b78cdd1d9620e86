/*
 * Partial model logic for an employee panel that finds the active resource of an order line and
 * the people the resource query returns for it, and that starts or ends setup and run timing on
 * the panel's time entries. The resource check reads the resource code first and only then, unless
 * the occupied warning is disabled, runs the usage query. The run, setup and pause helpers share
 * the TimeEntries collection, filtered by resource code when one is given, and do nothing while
 * date-time mode is enabled. Run and setup first write entries that have no code to the database,
 * before any timer is started.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.PDC.Data.Model
{
    public partial class EmployeePanelModel : INotifyPropertyChanged
    {
        private List<Tuple<string, int, string>> CheckResourceAvalibility(int de, int ln, out string ResourceCode)
        {
            dynamic result1 = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(
                $@"SELECT ""U_RscCode"" FROM ""@CT_PF_MOR16"" WHERE ""DocEntry"" = {de} AND ""U_LineNum"" = {ln} AND ""U_Active"" = 'Y'").Result;
            // Set before the lookup so the out value exists even when reading the first row
            // throws, for example when the query returns no rows.
            ResourceCode = string.Empty;
            try
            {
                ResourceCode = result1.First.U_RscCode.Value;
            }
            catch { }
            // A missing or empty code, including the swallowed failure above, stops the check with
            // the translated message.
            if (string.IsNullOrEmpty(ResourceCode))
                throw new Exception(UI.Resources.Translations.Translations.CheckResourceMsg);

            List<Tuple<string, int, string>> res = new List<Tuple<string, int, string>>();

            // ResourceCode is already filled here, so callers get the code even when the usage
            // list is skipped.
            if (DisableWarningResourceOccupied)
                return res;
            var modelQuery = QueryBase.GetQuery(Query.GetWhUsedByResource, BaseModel.Configuration.IsHana);
            // Single quotes are doubled so the code fits inside a SQL string literal, for example
            // A'1 becomes 'A''1'.
            modelQuery = modelQuery.Replace("@RscCode", "'" + ResourceCode.Replace("'", "''") + "'");
            dynamic result = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(modelQuery).Result;
            foreach (var r in result)
            {

                var userID = r.U_BaseNum.Value;
                var status = r.U_Type.Value;
                string name = r.firstName.Value + " " + r.lastName.Value;
                // Each tuple holds the full name, U_BaseNum converted to an integer, and U_Type as
                // given.
                res.Add(new Tuple<string, int, string>(name, Convert.ToInt32(userID), status));
            }
            return res;
        }

        private void RunAllTasks(string resourceCode)
        {
            if (!GetEnableDateTimeMode())
            {
                AddNotExistTaskToDB();

                // A null or empty resource code selects every time entry.
                var entries = string.IsNullOrEmpty(resourceCode) ? TimeEntries : TimeEntries.Where(p => p.ResourceCode == resourceCode);
                foreach (var entry in entries)
                {
                    // Entries with run registration off, or currently in downtime, keep their
                    // state.
                    if (entry.RunRegister != RUN_REGISTER.RUN_NOT_REGISTERED && entry.ActualInProgress != "DownTime")
                    {
                        entry.StartRun();
                    }
                }
            }
        }

        private void AddNotExistTaskToDB()
        {
            // Entries without a code have not been stored yet; each is added with an empty line
            // list and an empty material list.
            var entries = TimeEntries.Where(t => string.IsNullOrEmpty(t.code));

            foreach (var entry in entries)
            {
                entry.AddEntryToDatabase(entry.MorDocEntry, entry.MorDocNum, entry.EmployeeID, "O",
                    entry.OperationCode, entry.OperationName, entry.OperationSequence,
                    entry.ResourceCode, entry.ResourceLineNum,
                    new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegLines>(),
                    new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempMaterials>(),
                    true, "", "");
            }
        }

        private void SetupAllTasks(string resourceCode)
        {
            if (!GetEnableDateTimeMode())
            {
                AddNotExistTaskToDB();

                var entries = string.IsNullOrEmpty(resourceCode) ? TimeEntries : TimeEntries.Where(p => p.ResourceCode == resourceCode);
                foreach (var entry in entries)
                {
                    if (entry.SetupRegister != SETUP_REGISTER.SETUP_NOT_REGISTERED && entry.ActualInProgress != "DownTime")
                    {
                        entry.StartSetup();
                    }
                }
            }
        }

        private void PauseAllTasks(string resourceCode)
        {
            if (!GetEnableDateTimeMode())
            {
                var entries = string.IsNullOrEmpty(resourceCode) ? TimeEntries : TimeEntries.Where(p => p.ResourceCode == resourceCode);
                foreach (var entry in entries)
                {
                    // Only the phase in progress is ended; idle and downtime entries are left
                    // untouched.
                    if (entry.ActualInProgress == "SetupTime")
                    {
                        entry.EndSetup();
                        // Clearing the marker records that the entry no longer has a running
                        // phase.
                        entry.ActualInProgress = "";
                    }
                    else if (entry.ActualInProgress == "RunTime")
                    {
                        entry.EndRun();
                        entry.ActualInProgress = "";
                    }
                }
            }
        }
        public BarcodeCommandStatus BarcodeStatus
        {
            get
            {
                return _barcodeStatus;
            }
            set
            {
                _barcodeStatus = value;
                // The notification lets views bound to BarcodeStatus refresh after each
                // assignment.
                OnPropertyChanged("BarcodeStatus");
            }
        }
    }
}
