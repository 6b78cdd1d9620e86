/*
 * Serves saved Gantt views as Core2 UDO objects through the generic base controller. It gives that
 * controller the table, the key field Code, the object type and UDO version V4_0 it uses to load
 * and save them.
 */
namespace CylaLia.AppEngine.MO360.Plugin.Controllers.Api
{
  using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
  using CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects;
  using SavedGanttView = CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects.SavedGanttView;
  using CylaLia.AppEngine.MO360.Objects;
  using CylaLia.AppEngine.Base.Infrastructure.Controllers;

  public class SavedGanttViewController : AppEngineCore2Controller<SavedGanttView, ISavedGanttView, string>
  {
    protected override string TableName { get { return "@CT_GR_OSVW"; } }
    protected override string KeyName { get { return "Code"; } }
    protected override string ObjectType { get { return "CT_GR_SavedView"; } }
    protected override eUDOVersion UDOVersion { get { return eUDOVersion.V4_0; } }
  }
}
