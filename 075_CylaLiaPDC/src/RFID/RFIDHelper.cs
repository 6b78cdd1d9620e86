/*
 * Finds RFID reader plugins at runtime. Every .dll in an RFIDLib folder is loaded, and each loaded
 * assembly is scanned for classes that implement IRFIDCustomReader and carry RFIDInfoAttribute.
 * Each match is created through its parameterless constructor and wrapped in an RFIDControler
 * together with its assembly and attribute. GetAllControlers chains these steps; a failure at any
 * stage is logged and the file, type or assembly is skipped, so callers get whatever loaded. No
 * state is kept, so each call re-reads the folder and creates new reader instances.
 */
using CylaLia.PDC.RFID.Model;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CylaLia.PDC.RFID
{
    internal class RFIDHelper
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static List<Assembly> GetRFIDAssembleys()
        {
            // The folder is resolved against the process's current working directory, not the
            // executable's location, so it moves if the host is started from elsewhere.
            string libPath = System.IO.Path.Combine(Environment.CurrentDirectory, "RFIDLib");
            if (!Directory.Exists(libPath.ToString()))
            {
                // A missing folder is not an error; callers simply see no plugins.
                return new List<Assembly>();
            }

            List<Assembly> retVal = new List<Assembly>();
            string[] files = Directory.GetFiles(libPath.ToString(), "*.dll");
            foreach (string file in files)
            {
                // Each file is handled on its own: a DLL that fails to load is logged and skipped,
                // and the remaining files are still tried.
                try
                {
                    var current = LoadAssembly(file);
                    if (current != null)
                    {
                        retVal.Add(current);
                    }
                }
                catch (AggregateException ex)
                {
                    if (ex.InnerException != null)
                    {
                        logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                    }
                    else
                    {
                        logger.LogException(LogLevel.Error, ex.Message, ex);
                    }

                    continue;
                }
                catch (Exception ex)
                {
                    logger.Log(LogLevel.Error, ex.Message, ex);
                    continue;
                }
            }

            return retVal;
        }

        internal static Assembly LoadAssembly(string path)
        {
            // A missing path raises FileNotFoundException rather than returning null;
            // GetRFIDAssembleys catches it for each file.
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("File Not Found", path);
            }

            return Assembly.LoadFile(path);
        }

        internal static List<RFIDControler> GetControlers(Assembly pluginAssembly)
        {
            List<RFIDControler> retVal = new List<RFIDControler>();
            // An exception from GetTypes is not caught here; it reaches GetAllControlers, which
            // then skips the whole assembly.
            var classes = pluginAssembly
                            .GetTypes()
                            .Where(p => p.IsClass && p.GetInterfaces().Contains(typeof(CylaLia.RFIDBase.IRFIDCustomReader)));
            foreach (var classType in classes)
            {
                object[] attr = classType.GetCustomAttributes(typeof(CylaLia.RFIDBase.RFIDInfoAttribute), true);
                if (attr != null && attr.Length > 0)
                {
                    // Only a public parameterless constructor is found; if there is none, ct is
                    // null, the Invoke below throws, and the general catch logs and skips the
                    // type.
                    var ct = classType.GetConstructor(new Type[0]);
                    try
                    {
                        // An exception thrown inside the plugin's constructor arrives wrapped in
                        // TargetInvocationException and is handled by the general catch.
                        object controler = ct.Invoke(new object[0]);
                        RFIDControler rfidControler = new RFIDControler(pluginAssembly, attr[0] as CylaLia.RFIDBase.RFIDInfoAttribute, controler as CylaLia.RFIDBase.IRFIDCustomReader)
                        {
                            Assembly = pluginAssembly,
                            Info = attr[0] as CylaLia.RFIDBase.RFIDInfoAttribute,
                            Reader = controler as CylaLia.RFIDBase.IRFIDCustomReader
                        };

                        retVal.Add(rfidControler);
                    }
                    catch (AggregateException ex)
                    {
                        if (ex.InnerException != null)
                        {
                            logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                        }
                        else
                        {
                            logger.LogException(LogLevel.Error, ex.Message, ex);
                        }

                        continue;
                    }
                    catch (Exception ex)
                    {
                        logger.Log(LogLevel.Error, $"Custom Constructor for Type {classType.FullName} failed ", ex);
                        continue;
                    }
                }
            }
            return retVal;
        }

        internal static List<RFIDControler> GetAllControlers()
        {
            List<RFIDControler> controlers = new List<RFIDControler>();
            foreach (Assembly asm in RFIDHelper.GetRFIDAssembleys())
            {
                try
                {
                    List<RFIDControler> crs = RFIDHelper.GetControlers(asm);
                    controlers.AddRange(crs);
                }
                catch (Exception ex)
                {
                    logger.LogException(LogLevel.Error, $"Loading controllers from {asm.FullName} failed ", ex);
                }
            }
            return controlers;
        }
    }
}
