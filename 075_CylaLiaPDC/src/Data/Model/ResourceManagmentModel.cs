/*
 * Refreshes a list of resource detail rows whenever the selected resource line code changes. The
 * dependency property's static callback ignores its sender and calls UpdateResourceInfo on the
 * instance held by BaseModel. That method locks UpdateResourceInfoData, blocks on a resource
 * information query, and clears and refills the collection with one ResourceDetailsRow per query
 * row whose resource code appears in Resources. It then has each row compute its booked time.
 * Errors are logged and not rethrown, and OnPropertyChanged raises change notifications.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using CylaLia.PDC.Data.Model.ResourceManagment;
using NLog;
using NLog.Fluent;
using System.Windows.Threading;
using System.Threading.Tasks;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Queries = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;

namespace CylaLia.PDC.Data.Model
{
    /// <summary>
    /// Smartphone selection Start/StopWatch
    /// called by datagrid in UpdateResourcePage in column 4 StartStopWatch via
    ///&lt;!--Start/Stop STW--> 
    ///    &lt;DataGridTemplateColumn> 
    ///        &lt;DataGridTemplateColumn.CellTemplate> 
    ///            &lt;DataTemplate> 
    ///                &lt;StackPanel Orientation="Horizontal">
    ///                    &lt;Button Content="{Binding Path=Content}" Style="{Binding Path=ResourceManagmentModel.StyleControl}" Command="{Binding Path=ResourceManagmentModel.StartStopWatchCommand}" CommandParameter ="{Binding ElementName=ItemGrid, Path=SelectedItem}"  IsEnabled="{Binding Path=ResourceManagmentModel.StartStopWatchCommand.Enabled}"/>
    ///                &lt;/StackPanel>
    ///            &lt;/DataTemplate>
    ///        &lt;/DataGridTemplateColumn.CellTemplate>
    ///    &lt;/DataGridTemplateColumn>
    /// </summary>
    public partial class ResourceManagmentModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One logger shared by every instance, used only by the catch blocks of
        /// UpdateResourceInfo.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The returned task is discarded, so the callback does not wait on the refresh and does
        /// not see its result.
        /// </summary>
        private static void OnSelectedRscLineChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            BaseModel.ResourceManagmentModel.UpdateResourceInfo();
        }

        /// <summary>
        /// The default value is null, and the callback runs each time the value changes.
        /// </summary>
        public static readonly DependencyProperty SelectedRscLineCodeProperty = DependencyProperty.Register(
         "SelectedRscLineCode"
         , typeof(string)
         , typeof(ResourceManagmentModel)
         , new PropertyMetadata(null, OnSelectedRscLineChanged));

        /// <summary>
        /// The body contains no await, so it runs synchronously on the calling thread, and the task
        /// it returns is already finished when it returns.
        /// </summary>
        private async Task UpdateResourceInfo()
        {
            try
            {
                // The lock stays held while the query blocks, so any other code that locks this
                // collection waits for the whole rebuild.
                lock (UpdateResourceInfoData)
                {
                    // Reading .Result blocks until the query finishes and wraps a failure in an
                    // AggregateException, which is handled below. The IsHana flag selects which
                    // form of the query is used.
                    var result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(Queries.QueryBase.GetQuery(Queries.Query.GetResourceInformation,BaseModel.Configuration.IsHana)).Result;
                    // Clearing comes before the loop, so if parsing throws partway through, the
                    // collection keeps only the rows added up to that point.
                    UpdateResourceInfoData.Clear();
                    foreach (var x in result)
                    {
                        ResourceDetailsRow row = new ResourceDetailsRow();
                        row.RscCode = x.U_RscCode.Value;
                        

                        //find resource table by rsccode
                        if(Resources.Any(p =>p.ResourceCode==row.RscCode))
                        {
                            // Int32.Parse throws on a null or non-numeric value, which sends
                            // control to the general catch.
                            row.EmplID = Int32.Parse(x.U_EmplID.Value);
                            row.EmplName = x.Emplname.Value;
                            row.MorNum= Int32.Parse(x.DocNum.Value);

                            // When the date is empty, RunStartTime keeps whatever value the new
                            // row already had, and the time of day is still added to it.
                            if (!string.IsNullOrEmpty(x.U_RunStartDate.Value))
                            {
                                row.RunStartTime = DateTime.ParseExact(x.U_RunStartDate.Value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                            }

                            // The time is read as an HHmm integer. For example, 1435 gives
                            // Floor(14.35) = 14 hours and 1435 % 100 = 35 minutes.
                            int timeTemp = Int32.Parse(x.U_RunStartTime.Value);
                            row.RunStartTime = row.RunStartTime.AddHours(Math.Floor(timeTemp/ (double)100));
                            row.RunStartTime = row.RunStartTime.AddMinutes(timeTemp%100);

                            row.ItemName = x.U_Description.Value;
                            row.TempCode = x.ORTENTRY.Value;
                            row.PlannedQty = BaseModel.GetDouble(x.Planned.Value,0);
                            row.ActualQty = BaseModel.GetDouble(x.Actual.Value,0);

                            string DownStatus = x.DownStatus.Value as string;
                            switch (DownStatus)
                            {
                                case "R":
                                    row.DTStatus = Enums.DownTimeStatus.Repair;
                                    break;
                                case "I":
                                    row.DTStatus = Enums.DownTimeStatus.Idle;
                                    break;
                                case "W":
                                    row.DTStatus = Enums.DownTimeStatus.Waiting;
                                    break;
                                default:
                                    row.DTStatus = Enums.DownTimeStatus.NoDowntime;
                                    break;
                            }
                            // TempRunTime is read as minutes, while U_RunTotal is read as seconds.
                            row.CurrentRun = TimeSpan.FromMinutes(BaseModel.GetDouble(x.TempRunTime.Value, 0));
                            row.RunTotal = TimeSpan.FromSeconds(BaseModel.GetDouble(x.U_RunTotal.Value, 0));

                            row.RscLine = Int32.Parse(x.U_RscLine.Value);
                            row.MorEntry = Int32.Parse(x.U_BaseEntry.Value);
                            string stats= x.Stats.Value;
                            // If Stats is empty and Assigned is null, the Equals call below throws
                            // and ends the rebuild in the general catch.
                            string assigned = x.Assigned.Value;
                            if (string.IsNullOrEmpty(stats))
                            {
                                // start empty,
                                if (assigned.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // start as in progress
                                    row.RscStatus = "A";

                                }
                                else
                                {
                                    // start as partial
                                    row.RscStatus = "P";
                                }
                            }
                            else
                            {
                                row.RscStatus = stats;
                            }
                            row.ItemCode = x.U_ItemCode.Value;
                            row.OprCode = x.U_OprCode.Value;
                            row.OprName = x.U_OprName.Value;
                            row.OprSequence = Int32.Parse(x.U_OprSequence.Value);

                            UpdateResourceInfoData.Add(row);
                        }
                    }

                    // Booked times are computed only after every row is in the collection, and
                    // still inside the lock.
                    foreach (var row in UpdateResourceInfoData)
                    {
                        row.GetBookedTime();
                    }
                }
            }
            catch (AggregateException ex)
            {
                // Logs the inner exception when there is one, because it carries the query's
                // actual error message.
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
                // Catches parsing, format and dynamic-binding failures from the row mapping.
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }

       
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers the null-conditional call does nothing.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

    }
}
