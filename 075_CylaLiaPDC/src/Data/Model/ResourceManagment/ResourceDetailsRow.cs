using System;
using System.Data;
using CylaLia.PDC.Data.Base;
using NLog;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.PDC.Data.Model.ResourceManagment
{
    /// <summary>
    /// One detail row per task on a resource. RunStartTime is a field rather than a property, so
    /// bindings will not see it.
    /// </summary>
    public class ResourceDetailsRow
    {
        /// <summary>
        /// Queries used for this process
        /// </summary>
        String Queries;
        /// <summary>
        /// Name of the item/ Service
        /// </summary>
        public String ItemName { get; set; }
        /// <summary>
        /// Resource Code
        /// </summary>
        public String RscCode { get; set; }
        /// <summary>
        /// Employee Name
        /// </summary>
        public String EmplName { get; set; }
        /// <summary>
        /// Employee ID
        /// </summary>
        public Int32 EmplID { get; set; }
        /// <summary>
        /// Planned Quantity
        /// </summary>
        public Double PlannedQty { get; set; }
        /// <summary>
        /// Actual Quantity
        /// </summary>
        public Double ActualQty { get; set; }
        /// <summary>
        /// Down Time Status
        /// </summary>
        public Enums.DownTimeStatus DTStatus { get; set; }
        /// <summary>
        /// Set up total
        /// </summary>
        public TimeSpan SetupTotal { get; set; }
        /// <summary>
        /// Execution time total
        /// </summary>
        public TimeSpan RunTotal { get; set; }
        /// <summary>
        /// Booked run time
        /// </summary>
        public TimeSpan BookedRun { get; set; }
        /// <summary>
        /// Current Run
        /// </summary>
        public TimeSpan CurrentRun { get; set; }
        /// <summary>
        /// Date and Time of Run Start
        /// </summary>
        public DateTime RunStartTime;
        /// <summary>
        /// Document Number
        /// </summary>
        public int MorNum { get; set; }
        /// <summary>
        /// Document (Entry) Number
        /// </summary>
        public int MorEntry { get; set; }
        /// <summary>
        /// Operation Sequence
        /// </summary>
        public int OprSequence { get; set; }
        /// <summary>
        /// Operation Code
        /// </summary>
        public String OprCode { get; set; }
        /// <summary>
        /// Operation Name
        /// </summary>
        public String OprName { get; set; }
        /// <summary>
        /// Item Code
        /// </summary>
        public String ItemCode { get; set; }
        /// <summary>
        /// Unique Result Route ID Code
        /// </summary>
        public String TempCode { get; set; }
        /// <summary>
        /// Document Number
        /// </summary>
        public int DocEntry { get; set; }
        /// <summary>
        /// Resources Line
        /// </summary>
        public int RscLine { get; set; }
        /// <summary>
        /// Resource Status
        /// </summary>
        public String RscStatus { get; set; }
        /// <summary>
        /// Loads booked run time
        /// </summary>
        public void GetBookedTime()
        {
            //queries for all variables
            var a = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.GetBookedTimeForResource, BaseModel.Configuration.IsHana);
            // Values are spliced into the query text as strings. The resource code is wrapped in
            // single quotes with each embedded quote doubled, so "O'Neil" becomes 'O''Neil'. A
            // null code becomes '' because of the null-conditional. The two ints are written with
            // their plain ToString form.
            var q = a.Replace("@DocEntry", this.MorEntry.ToString()).Replace("@RscCode", String.Format("'{0}'", RscCode?.Replace("'", "''"))).Replace("@RscLine", this.RscLine.ToString());
            // The call returns a task, and Result below blocks the caller until the query has
            // finished.
            var dbTasks = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(q);
            var taskList = dbTasks.Result;

            // An empty result leaves the booked time at zero rather than keeping an earlier value.
            if (taskList.Count > 0)
            {
               // The first row's Sum column is read as seconds, with 0 used when it cannot be read
               // as a double. For example, 5400 becomes 1 h 30 min.
               BookedRun = TimeSpan.FromSeconds(BaseModel.GetDouble(taskList.First.Sum.Value, 0d));
            }
            else
                BookedRun = TimeSpan.Zero;
               
        }

       } 
}
