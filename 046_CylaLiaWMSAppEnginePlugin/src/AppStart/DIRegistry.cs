/*
 * A StructureMap registry for the plugin that registers no services.
 */
using CylaLia.Core2.Beans;
using StructureMap;
namespace CylaLia.WMS.AppEngine.Plugin.AppStart
{
    public class DIRegistry : Registry
    {
        public DIRegistry()
        { }
    }
}
