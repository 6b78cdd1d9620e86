/*
 * Builds per-resource Gantt rows for a date range from four recordset queries: planned times, time
 * bookings, open PDC tasks and down time. The queries cover either all resources or only those of
 * a saved view. Their rows are folded into one dictionary keyed by resource code. The first three
 * sources may create a resource entry, while down time only attaches to resources already present.
 * A final query copies each resource's image onto the resource and onto all its time spans.
 * Another method resolves a manufacturing order routing resource line and turns its scheduling
 * extended information into name/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.MO360.Plugin.Api.Tools;
using CylaLia.AppEngine.MO360.Plugin.Models.ResourceGantt;
using CylaLia.AppEngine.MO360.Objects;
using CylaLia.Core2;
using StructureMap;
using CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums;
using CylaLia.ProcessForce.API.Scheduling.Gantt;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core2.DI.Database;

namespace CylaLia.AppEngine.MO360.Plugin.Api.Services
{
    public class ResourceGanttService : BaseSecureService, IResourceGanttService
    {
        public ResourceGanttService(Session session, IContainer container) : base(session, container)
        {
        }

        public IEnumerable<ResourceGantt> GetAll(DateTimeOffset dateFrom, DateTimeOffset dateTo)
        {
            return GetGanttResources(dateFrom, dateTo);
        }

        /// <summary>
        /// Returns one ResourceGantt per distinct U_RscCode seen in the planned, booking or PDC
        /// results, in the dictionary's enumeration order. The title field is read once from
        /// configuration and passed to every span builder, so a missing or unknown configuration
        /// throws before any query runs.
        /// </summary>
        public IEnumerable<ResourceGantt> GetGanttResources(DateTimeOffset dateFrom, DateTimeOffset dateTo, string ViewCode = null)
        {
            var GanttTitleFieldName = Tools.Tools.PFTools.GetDisplayOnGanttChartField(Token);

            CTRecordset QueryResultPlannedTime, QueryResultBooking, QueryResultFromPDC, QueryResultDownTime;
            bool additionalFilterMode = false;

            // Only a non-empty view code triggers the saved-view lookup; null or empty means all
            // resources.
            if (!String.IsNullOrEmpty(ViewCode))
            {
                var svBean = CoreManager.GetUDO<SavedGanttView>(Token);
                // GetByKey returns zero on success, so any other value means the view code was not
                // found and the call fails.
                if (svBean.GetByKey(ViewCode) != 0)
                    throw new Exception("Saved View with Code " + ViewCode + " don't exists");
                // A view marked as covering all resources still uses the unfiltered queries; only
                // a No flag switches to the view-specific ones.
                if (svBean.U_AllResources == YesNoType.No)
                    additionalFilterMode = true;
            }

            // Each branch assigns all four recordsets, so the loops below can read them
            // unconditionally.
            if (additionalFilterMode)
            {
                QueryResultPlannedTime = Queries.Query.Queries.GetPlannedResourcesTimesForView(Token, dateFrom, dateTo, ViewCode);
                QueryResultBooking = Queries.Query.Queries.GetResourcesTimesFromTimeBookingsForView(Token, dateFrom, dateTo, ViewCode);
                QueryResultFromPDC = Queries.Query.Queries.GetResourcesTimesFromPDCOpenedTasksForView(Token, dateFrom, dateTo, ViewCode);
                QueryResultDownTime = Queries.Query.Queries.GetResourcesDownTimeForView(Token, dateFrom, dateTo, ViewCode);
            }
            else
            {
                QueryResultPlannedTime = Queries.Query.Queries.GetPlannedResourcesTimes(Token, dateFrom, dateTo);
                QueryResultBooking = Queries.Query.Queries.GetResourcesTimesFromTimeBookings(Token, dateFrom, dateTo);
                QueryResultFromPDC = Queries.Query.Queries.GetResourcesTimesFromPDCOpenedTasks(Token, dateFrom, dateTo);
                QueryResultDownTime = Queries.Query.Queries.GetResourcesDownTime(Token, dateFrom, dateTo);
            }

            // For each resource code, the first recordset row seen supplies the resource's model,
            // and later rows only add spans.
            Dictionary<string, ResourceGantt> ResourcesDictionary = new Dictionary<string, ResourceGantt>();

            while (!QueryResultPlannedTime.EoF)
            {
                string ResourceCode = QueryResultPlannedTime.Fields.Item("U_RscCode").Value;
                string ResourceName = QueryResultPlannedTime.Fields.Item("U_RscName").Value;

                // Example: if resource R1 has two planned rows and one booking row, its entry is
                // created from the first planned row and ends with two planned spans and one
                // booked span.
                if (!ResourcesDictionary.ContainsKey(ResourceCode))
                    ResourcesDictionary.Add(ResourceCode, Tools.Tools.CommonTools.CreateResourceGanttModelFromRecordset(QueryResultPlannedTime));

                ResourcesDictionary[ResourceCode].plannedTimeSpans.Add(
                    Tools.Tools.CommonTools.CreateGanttTimeSpanModelFromRecordset<PlannedGanttTimeSpan>(QueryResultPlannedTime, TimeSpanTypeEnum.Planned, GanttTitleFieldName));

                QueryResultPlannedTime.MoveNext();
            }

            while (!QueryResultBooking.EoF)
            {
                string ResourceCode = QueryResultBooking.Fields.Item("U_RscCode").Value;
                string ResourceName = QueryResultBooking.Fields.Item("U_RscName").Value;

                if (!ResourcesDictionary.ContainsKey(ResourceCode))
                    ResourcesDictionary.Add(ResourceCode, Tools.Tools.CommonTools.CreateResourceGanttModelFromRecordset(QueryResultBooking));

                ResourcesDictionary[ResourceCode].bookedTimeSpans.Add(
                    Tools.Tools.CommonTools.CreateGanttTimeSpanModelFromRecordset<BookedGanttTimeSpan>(QueryResultBooking, TimeSpanTypeEnum.BookedTime, GanttTitleFieldName));

                QueryResultBooking.MoveNext();
            }

            while (!QueryResultFromPDC.EoF)
            {
                string ResourceCode = QueryResultFromPDC.Fields.Item("U_RscCode").Value;
                string ResourceName = QueryResultFromPDC.Fields.Item("U_RscName").Value;

                if (!ResourcesDictionary.ContainsKey(ResourceCode))
                    ResourcesDictionary.Add(ResourceCode, Tools.Tools.CommonTools.CreateResourceGanttModelFromRecordset(QueryResultFromPDC));

                ResourcesDictionary[ResourceCode].wipTimeSpans.Add(
                    Tools.Tools.CommonTools.CreateGanttTimeSpanModelFromRecordset<WIPGanttTimeSpan>(QueryResultFromPDC, TimeSpanTypeEnum.WIPFromPDC, GanttTitleFieldName));

                QueryResultFromPDC.MoveNext();
            }

            // Down time is read after the other three sources, so the dictionary already holds
            // every resource that has planned, booked or WIP time.
            while (!QueryResultDownTime.EoF)
            {
                string ResourceCode = QueryResultDownTime.Fields.Item("U_RscCode").Value;
                string ResourceName = QueryResultDownTime.Fields.Item("U_RscName").Value;

                // Down time for a resource with no other span is skipped, so resources that are
                // only down never appear. MoveNext must run before continue, or the loop would not
                // advance.
                if (!ResourcesDictionary.ContainsKey(ResourceCode))
                {
                    QueryResultDownTime.MoveNext();
                    continue;
                }

                ResourcesDictionary[ResourceCode].downTimeTimeSpans.Add(
                    Tools.Tools.CommonTools.CreateGanttTimeSpanModelFromRecordset<DownTimeGanttTimeSpan>(QueryResultDownTime, TimeSpanTypeEnum.DownTime, GanttTitleFieldName));

                QueryResultDownTime.MoveNext();
            }

            //Add aditional Data
            SetAdditionalDataForResources(ref ResourcesDictionary);

            return ResourcesDictionary.Select(x => x.Value).ToList();

        }

        public IEnumerable<ResourceGantt> Get(DateTimeOffset dateFrom, DateTimeOffset dateTo, string viewCode)
        {
            return GetGanttResources(dateFrom, dateTo, viewCode);
        }

        /// <summary>
        /// Runs one query for all collected codes and writes U_ResourceImage onto each resource and
        /// onto every span in its four lists, so the image is available per span as well as per
        /// row.
        /// </summary>
        private void SetAdditionalDataForResources(ref Dictionary<string, ResourceGantt> resorucesGanttDictionary)
        {
  
            // An empty dictionary returns early, so no query is built with an empty IN list.
            if (resorucesGanttDictionary.Count == 0) return;

            //Query

            CylaLia.Core2.DI.Database.QueryManager queryManager = new CylaLia.Core2.DI.Database.QueryManager();

            string fld_RscCode = "U_RscCode";
            string fld_ResourceImage = "U_ResourceImage";

            // The IN list is filled from the RscCodes parameter, which GenerateSqlInStatment
            // builds from all dictionary keys.
            queryManager.CommandText = $"SELECT R.\"{fld_RscCode}\", R.\"{fld_ResourceImage}\" FROM \"@CT_PF_ORSC\" R WHERE R.\"U_RscCode\" IN (@RscCodes)";
            var RscCodes = resorucesGanttDictionary.Keys.ToList();

            queryManager.AddParameter("RscCodes", CylaLia.Core2.DI.Database.QueryManager.GenerateSqlInStatment(RscCodes));

            using (var res = queryManager.Execute(Token))
            {
                while (!res.EoF)
                {
                    string ResourceImage = res.Fields.Item(fld_ResourceImage).Value;
                    string resourceCode = res.Fields.Item(fld_RscCode).Value;

                    // Indexing relies on each returned code being a key; the query only selects
                    // codes taken from the dictionary.
                    resorucesGanttDictionary[resourceCode].U_ResourceImage = ResourceImage;

                    resorucesGanttDictionary[resourceCode].plannedTimeSpans.ForEach(rs => rs.U_ResourceImage = ResourceImage);
                    resorucesGanttDictionary[resourceCode].bookedTimeSpans.ForEach(rs => rs.U_ResourceImage = ResourceImage);
                    resorucesGanttDictionary[resourceCode].wipTimeSpans.ForEach(rs => rs.U_ResourceImage = ResourceImage);
                    resorucesGanttDictionary[resourceCode].downTimeTimeSpans.ForEach(rs => rs.U_ResourceImage = ResourceImage);

                    res.MoveNext();
                }
            }
        }

        /// <summary>
        /// For each resource, reads its maintenance order tree with one query per resource and sets
        /// maintenanceOrderTimeSpans to a fresh list with one span per returned row.
        /// </summary>
        private void AddManufacturingOrderTimeSpanForResources(ref Dictionary<string, ResourceGantt> resourcesGanttDictionary)
        {
            if (resourcesGanttDictionary.Count == 0) return;

            List<string> ResourceCodes = new List<string>(resourcesGanttDictionary.Keys);

            foreach (string resourceCode in ResourceCodes)
            {
                // Maintenance Orders on Resource
                var ResourceNode = Queries.Query.Queries.MOTreeWithMOCodeForRsc(Token, resourceCode);
                List<MaintenanceOrderTimeSpan> maintenanceOrders = new List<MaintenanceOrderTimeSpan>();
                while (!ResourceNode.EoF)
                {
                    maintenanceOrders.Add(Tools.Tools.CommonTools.CreateMaintenanceOrderTimeSpanFromRecordset(ResourceNode));
                    ResourceNode.MoveNext();
                }

                // The assignment replaces any earlier list rather than appending to it.
                resourcesGanttDictionary[resourceCode].maintenanceOrderTimeSpans = maintenanceOrders;
            }

        }

        /// <summary>
        /// Loads the manufacturing order by MORDocEntry, picks its routing resource line whose
        /// U_LineNum equals MOR16LineNum, and maps each extended task data entry to a Name/Value
        /// pair. An unknown order throws.
        /// </summary>
        public IEnumerable<ResourceGanttExtendedInformation> GetPlanningInformationForResource(int MORDocEntry, int MOR16LineNum)
        {
            List<ResourceGanttExtendedInformation> result = new List<ResourceGanttExtendedInformation>();

            // mor16 is null when no line matches, since the lookup uses FirstOrDefault; it is
            // passed on as is.
            var mor16 = Tools.Tools.PFTools.GetManufacturingOrderRoutingOperationResourceLine(Session, MORDocEntry, MOR16LineNum);

            Dictionary<string, ExctendedInformations> AdditionalTaskData = new Dictionary<string, ExctendedInformations>();

            // Only the returned object's AdditionalTaskData feeds the result; the ref dictionary
            // and the out value are not read here.
            var additionalInfo = SchedulingTools.GetExtendedInformationRawValues(Session.Token, mor16, ref AdditionalTaskData, out _);

            foreach (var info in additionalInfo.AdditionalTaskData)
            {
                result.Add(new ResourceGanttExtendedInformation() { Name = info.Name, Value=info.Value });
            }
                return result;
        }
    }
}
