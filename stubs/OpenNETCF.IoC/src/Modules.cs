// Stand-in for OpenNETCF.IoC's module contracts: IModule (a module's entry, marked with
// [IoCModuleEntry]) and IModuleInfoStore (the XML list of module assemblies to load).
namespace OpenNETCF.IoC
{
    public interface IModule
    {
        void AddServices();
        void Load();
        void OnContainerLoadComplete();
    }

    public interface IModuleInfoStore
    {
        string GetModuleListXml();
    }
}
