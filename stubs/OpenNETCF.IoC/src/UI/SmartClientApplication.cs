// Stand-in for OpenNETCF.IoC.UI.SmartClientApplication<TShell>: Start() registers the base services
// (AddServices), loads the modules listed by GetModuleInfoStore() (each assembly's
// [IoCModuleEntry] IModule: AddServices, then Load), builds the shell form through the container,
// registers the shell's Workspace controls in RootWorkItem.Workspaces by Name, tells the modules
// the container is loaded, and runs the shell.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace OpenNETCF.IoC.UI
{
    public abstract class SmartClientApplication<TShell> where TShell : Form
    {
        public virtual void AddServices()
        {
        }

        public virtual IModuleInfoStore GetModuleInfoStore()
        {
            return null;
        }

        public void Start()
        {
            AddServices();
            var modules = LoadModules(GetModuleInfoStore());

            var shell = RootWorkItem.Items.AddNew<TShell>("Shell");
            RegisterWorkspaces(shell);

            foreach (var module in modules)
                module.OnContainerLoadComplete();

            Application.Run(shell);
        }

        private static List<IModule> LoadModules(IModuleInfoStore store)
        {
            var modules = new List<IModule>();
            if (store == null) return modules;
            var xml = store.GetModuleListXml();
            if (string.IsNullOrEmpty(xml)) return modules;

            var folder = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location ?? AppDomain.CurrentDomain.BaseDirectory);
            foreach (var info in XDocument.Parse(xml).Descendants("ModuleInfo"))
            {
                var file = (string)info.Attribute("AssemblyFile");
                if (string.IsNullOrEmpty(file)) continue;
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(Path.IsPathRooted(file) ? file : Path.Combine(folder, file));
                }
                catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException)
                {
                    continue; // a native or unloadable DLL in the folder is not a module
                }
                foreach (var entryType in EntryTypes(assembly))
                {
                    var module = (IModule)ObjectFactory.Create(entryType);
                    module.AddServices();
                    modules.Add(module);
                }
            }
            foreach (var module in modules)
                module.Load();
            return modules;
        }

        private static IEnumerable<Type> EntryTypes(Assembly assembly)
        {
            var fromAssembly = assembly.GetCustomAttributes(typeof(IoCModuleEntryAttribute), false)
                .Cast<IoCModuleEntryAttribute>().Select(a => a.EntryType);
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }
            var fromTypes = types.SelectMany(t =>
                {
                    try
                    {
                        return t.GetCustomAttributes(typeof(IoCModuleEntryAttribute), false);
                    }
                    catch (Exception ex) when (ex is TypeLoadException || ex is FileNotFoundException)
                    {
                        return new object[0]; // a type whose attributes need a missing assembly
                    }
                }).Cast<IoCModuleEntryAttribute>().Select(a => a.EntryType);
            return fromAssembly.Concat(fromTypes)
                .Where(t => typeof(IModule).IsAssignableFrom(t))
                .Distinct();
        }

        private static void RegisterWorkspaces(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                var workspace = child as IWorkspace;
                if (workspace != null)
                    Workspace.Register(workspace);
                RegisterWorkspaces(child);
            }
        }
    }
}
