using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Model.ResourceManagment;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    // The resource management board's members its callers use: the task rows
    // UpdateResourceInfo fills, the board's visibility, the open resource history, the grouping choices and the refresh.
    public partial class ResourceManagmentModel
    {
        /// <summary>The task rows of the board's resources (GetResourceInformation / GetResourceInfo), rebuilt on each refresh.</summary>
        public List<ResourceDetailsRow> UpdateResourceInfoData { get; } = new List<ResourceDetailsRow>();

        private bool _Visible;

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; OnPropertyChanged("Visible"); }
        }

        private ResourceHistoryModel _RscHistoryModel;

        /// <summary>The history of the resource whose history button was pressed (ResourceEntity.ExecOpenHistory).</summary>
        public ResourceHistoryModel RscHistoryModel
        {
            get { return _RscHistoryModel; }
            set { _RscHistoryModel = value; OnPropertyChanged("RscHistoryModel"); }
        }

        /// <summary>What the grouping dialog offers to group the resources by: nothing, or their group ("(code) name").</summary>
        public List<string> Grouping { get; } = new List<string> { string.Empty, nameof(ResourceEntity.ResourceGroupName) };

        /// <summary>
        /// Reloads the board: with reloadResources (or before the first load) the resource list (the user's resource view's
        /// resources, else all: GetAllResourcesByRscView / GetAllResources), then the task rows, which each resource takes
        /// its tasks from.
        /// </summary>
        public void RefreshResources(bool reloadResources)
        {
            try
            {
                if (reloadResources || Resources == null)
                {
                    string view = EmployeePanelModel._UserSettings?.U_MultipleResourcesView;
                    string query = string.IsNullOrEmpty(view)
                        ? QueryBase.GetQuery(Query.GetAllResources, BaseModel.Configuration.IsHana)
                        : QueryBase.GetQuery(Query.GetAllResourcesByRscView, BaseModel.Configuration.IsHana).Replace("@RscViewCode", "'" + view.Replace("'", "''") + "'");
                    dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
                    var resources = new List<ResourceEntity>();
                    foreach (var row in rows)
                        resources.Add(new ResourceEntity(row.U_RscCode.Value, row.U_RscName.Value, row.U_RscGrpCode.Value, row.U_RscGrpName.Value));
                    Resources = resources;
                }

                UpdateResourceInfo().Wait();
                List<ResourceDetailsRow> rowsCopy;
                lock (UpdateResourceInfoData)
                {
                    rowsCopy = UpdateResourceInfoData.ToList();
                }
                foreach (var resource in Resources)
                    resource.InitDetails(rowsCopy);
                OnPropertyChanged("Resources");
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }
    }
}
