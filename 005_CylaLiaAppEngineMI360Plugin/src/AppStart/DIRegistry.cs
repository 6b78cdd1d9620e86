using CylaLia.AppEngine.MI360.Plugin.Api.Services;
using StructureMap;

namespace CylaLia.AppEngine.MI360.Plugin.AppStart
{
    public class DIRegistry : Registry
    {
        public DIRegistry()
        {
            For<DataSource>().Singleton().Use<DataSource>();
            For<ITodoService>().Use<TodoService>();
        }
    }
}
