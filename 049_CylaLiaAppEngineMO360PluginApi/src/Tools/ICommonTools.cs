/*
 * Declares helpers that map CTRecordset data into Gantt models: a resource, a time span whose kind
 * and title field the caller chooses, and a maintenance-order span. T needs a parameterless
 * constructor so it can be created.
 */
using CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums;
using CylaLia.AppEngine.MO360.Plugin.Models.ResourceGantt;
using CylaLia.Core2.DI.Database;
namespace CylaLia.AppEngine.MO360.Plugin.Api.Tools
{
    public interface ICommonTools
    {
        ResourceGantt CreateResourceGanttModelFromRecordset(CTRecordset rs);

        T CreateGanttTimeSpanModelFromRecordset<T>(CTRecordset rs, TimeSpanTypeEnum timeSpanType, GanttTitleFieldNameEnum TitleFieldName) where T : GanttTimeSpan,new();
        MaintenanceOrderTimeSpan CreateMaintenanceOrderTimeSpanFromRecordset(CTRecordset rs);
    }
}
