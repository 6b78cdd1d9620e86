/*
 * Keeps a static, process-wide list of rebuild descriptors keyed by type name, which is loaded
 * once when the class is first used and can be queried or replaced later. The static constructor
 * reads the generated descriptor file, then applies entries from the second config file through
 * SetRebuildInfo, so a config entry replaces the generated entry with the same TypeName.
 * CommonInjectedRebuild hands a new object to an existing bridge.
 */
using Newtonsoft.Json;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CylaLia.SAP.BaseCom
{
    public class COMReleaseManager
    {
        #region Singleton

        static COMReleaseManager()
        {
            List<CylaLiaSapDecriptor> Config = null;
            try
            {
                // Both files are looked up next to this assembly, not in the working directory.
                string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                    string.Format("CylaLia.SAP.Generated.Config.json"));
                if (File.Exists(path))
                {
                    // FileShare.ReadWrite lets the file be opened even while another process holds
                    // it open for writing.
                    using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read,
                        FileShare.ReadWrite))
                    {
                        using (StreamReader streamReader = new StreamReader(fs))
                        {
                            string json = streamReader.ReadToEnd();
                            List<CylaLiaSapDecriptor> tmp = JsonConvert.DeserializeObject<List<CylaLiaSapDecriptor>>(json);
                            if (tmp != null)
                            {
                                ListOfCylaLiaSapDecriptors = tmp;
                            }
                        }
                    }
                }
                // This file is read second, so its entries take precedence over the generated
                // list.
                string configPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                    string.Format("CylaLia.SAP.Config.json"));
                if (File.Exists(configPath))
                {
                    using (FileStream fs = File.Open(configPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {

                        using (StreamReader streamReader = new StreamReader(fs))
                        {
                            string json = streamReader.ReadToEnd();
                            List<CylaLiaSapDecriptor> tmp = JsonConvert.DeserializeObject<List<CylaLiaSapDecriptor>>(json);
                            if (tmp != null)
                            {
                                Config = tmp;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception in either read is logged, and any reading after it in the try block
                // is skipped.
                LogManager.GetCurrentClassLogger().Error(e);
            }
            // This guarantees a non-null list, so GetRebuildInfo and SetRebuildInfo can run even
            // when both files were absent or failed to load.
            if (ListOfCylaLiaSapDecriptors == null) ListOfCylaLiaSapDecriptors = new List<CylaLiaSapDecriptor>();
            if (Config == null) Config = new List<CylaLiaSapDecriptor>();
            foreach (CylaLiaSapDecriptor c in Config)
            {
                SetRebuildInfo(c.TypeName, c);
            }
        }

        private static List<CylaLiaSapDecriptor> ListOfCylaLiaSapDecriptors
        {
            get;
            set;
        }

        public static CylaLiaSapDecriptor GetRebuildInfo(string typeName)
        {
            // Returns the first match using a culture-sensitive, case-sensitive comparison, or
            // null if no entry matches.
            return ListOfCylaLiaSapDecriptors.FirstOrDefault(prp => prp.TypeName.Equals(typeName, StringComparison.CurrentCulture));
        }

        public static void SetRebuildInfo(string typeName, CylaLiaSapDecriptor cylaLiaSapDecriptor)
        {
            bool updated = false;
            // The first entry with a matching name is replaced, and otherwise the descriptor is
            // appended. For example, setting B' on the list [A, B] gives [A, B'], and then setting
            // C gives [A, B', C].
            for (int i = 0; i < ListOfCylaLiaSapDecriptors.Count; i++)
            {
                if (ListOfCylaLiaSapDecriptors[i].TypeName.Equals(typeName, StringComparison.CurrentCulture))
                {
                    ListOfCylaLiaSapDecriptors[i] = cylaLiaSapDecriptor;
                    updated = true;
                    break;
                }
            }
            if (!updated)
                ListOfCylaLiaSapDecriptors.Add(cylaLiaSapDecriptor);
        }

        #endregion Singleton

        public static object CommonInjectedRebuild(object newObject, BaseCOMBridge oldObject)
        {
            #region APIAttribute
            // The cast to dynamic makes the overload of SetOriginalSapObject be chosen at run time
            // from the actual type of newObject.
            oldObject.SetOriginalSapObject((dynamic)newObject);
            #endregion APIAttribute

            return newObject;
        }

    }
}
