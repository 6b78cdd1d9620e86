/*
 * Registers ResourceGanttService as the StructureMap implementation resolved for
 * IResourceGanttService.
 */
namespace CylaLia.AppEngine.MO360.Plugin.AppStart
{
  using CylaLia.AppEngine.MO360.Plugin.Api.Services;
  using StructureMap;

  public class DIRegistry : Registry
  {
    public DIRegistry()
    {
      For<IResourceGanttService>().Use<ResourceGanttService>();
    }
  }
}
