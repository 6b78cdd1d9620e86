/*
 * Provides IModuleInfoStore module metadata by scanning the application directory for DLLs and
 * building the catalog XML in memory. Because no catalog file is involved, the file-path property
 * is rejected.
 */
using System;
using Microsoft.Win32;
using OpenNETCF.IoC;

namespace CylaLia.Tools
{
    public class CylaLiaStore : IModuleInfoStore
    {

        public string GetModuleListXml()
        {
            // Only the top-level directory is searched, and every DLL found is listed whether or
            // not it actually contains a module.
            string[] dllList = System.IO.Directory.GetFiles(FileTools.GetApplicationDirectory(), "*.dll", System.IO.SearchOption.TopDirectoryOnly);
            System.Xml.Linq.XElement modules = new System.Xml.Linq.XElement("Module");
            foreach (var dll in dllList)
            {
                // Only the file name is stored, so a file at "...\bin\Foo.dll" becomes
                // AssemblyFile="Foo.dll", and the loader must resolve it relative to the
                // application directory.
                modules.Add(new System.Xml.Linq.XElement("ModuleInfo", new System.Xml.Linq.XAttribute("AssemblyFile", System.IO.Path.GetFileName(dll))));
            }

            // The resulting shape is SolutionProfile/Modules/Module/ModuleInfo, and
            // XDocument.ToString leaves the XML declaration out of the returned text.
            return (new System.Xml.Linq.XDocument(
                        new System.Xml.Linq.XDeclaration("1.0", "utf-8", "yes"),
                        new System.Xml.Linq.XElement("SolutionProfile",
                        new System.Xml.Linq.XElement("Modules", modules
                        ))
                        )).ToString();
        }
            
        /// <summary>
        /// Both accessors throw, because the catalog always comes from the directory scan above.
        /// </summary>
        public string CatalogFilePath
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
    }

}
