/*
 * Installs or upgrades the plugin's database tables and objects. CheckUpdate compares the
 * installed version with Version to decide whether Update should run. Update builds a Core2 UDO
 * setup from the custom fields and the table definitions in the assembly that holds
 * SavedGanttViewTable. It applies that setup only when the setup reports an update is required,
 * and then returns Version.
 */
namespace CylaLia.AppEngine.MO360.Plugin.AppStart
{
  using CylaLia.AppEngine.Base.Infrastructure.Plugins;
  using CylaLia.Core2;
  using System;
  using CylaLia.Core2.DI.Setup.UDO;
  using System.Text;
  using CylaLia.AppEngine.MO360.DBInstall.Tables;
  using System.Reflection;
  using CylaLia.AppEngine.MO360.DBInstall;

  public class Setup : PluginSetup
  {
    /// <summary>
    /// True while nothing is installed or the installed version is below Version; raise Version to make
    /// Update run again.
    /// </summary>
    public override bool CheckUpdate(Version currentVersion)
    {
      return currentVersion == null || currentVersion < Version;
    }

    public override Version Update(string token)
    {
      var baseLibInfo = new Info();
      Console.WriteLine("Update");

      var customFields = CustomUDOFields.getCustomFields();
      // Every namespace argument names the same Tables namespace, so all definitions are looked up
      // there.
      global::CylaLia.Core2.DI.Setup.UDO.Setup setup = new global::CylaLia.Core2.DI.Setup.UDO.Setup(token, customFields, false, Assembly.GetAssembly(typeof(SavedGanttViewTable)), "CylaLia.AppEngine.MO360.DBInstall.Tables", "CylaLia.AppEngine.MO360.DBInstall.Tables", "CylaLia.AppEngine.MO360.DBInstall.Tables", "CylaLia.AppEngine.MO360.DBInstall.Tables", "CylaLia.AppEngine.MO360.DBInstall.Tables");
      setup.BaseLibInformation = baseLibInfo;

      // The library is initialized with the same Info object given to the setup, before the setup
      // checks whether an update is required.
      CoreManager.InitializeLibrary(baseLibInfo);
      if (setup.IsUpdateRequiredNew(true))
      {
        Console.WriteLine($"Instaling...");
        var result = setup.Update();
        // The error messages are joined with no separator into one exception, which ends Update
        // before it returns a version.
        if (!result.Success)
        {
          StringBuilder message = new StringBuilder();
          result.Errors.ForEach(e => message.Append(e.Message));
          throw new Exception(message.ToString());
        }
        Console.WriteLine($"{result}");
      }

      Console.WriteLine("Install finish");
      // Version is returned even when no update was required.
      return Version;
    }

    public override Version Version => new Version("1.0.0.1");
  }
}
