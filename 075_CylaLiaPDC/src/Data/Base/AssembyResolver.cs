/*
 * Finds whichever versions of two CylaLia assemblies are installed and answers assembly-resolve
 * requests for them with those versions. Initialize stores both versions once. AssemblyResolve,
 * which has the ResolveEventHandler signature, then loads the matching assembly by a full name
 * built from the stored version and a fixed public key token. Other names, names ending in
 * .resources and any exception all yield null.
 */
using NLog;
using System;
using System.IO;
using System.Reflection;
namespace CylaLia.PDC.Data.Base
{
    /// <summary>
    /// This class helps in resolving the Core Assembly that was diclared in references .It helps in cross version compatibility -
    /// Version v7 and v8.
    /// </summary>
    internal class AssembyResolver
    {
        /// <summary>
        /// Both version strings are written by Getversion and read by AssemblyResolve, so
        /// Initialize has to run before the resolver is hooked up.
        /// </summary>
        private string CoreVersion = String.Empty;
        private string APIVersion = String.Empty;
        /// <summary>
        /// Loads each assembly by its simple name and keeps the four-part version text
        /// (major.minor.build.revision); a missing assembly throws FileNotFoundException before any
        /// later lookup runs.
        /// </summary>
        private void Getversion()
        {
            var versionedCoreAssembly = Assembly.LoadWithPartialName("CylaLia.Core");
            if (versionedCoreAssembly == null)
            {
                throw new FileNotFoundException();
            }
            var assemblyName = new AssemblyName(versionedCoreAssembly.FullName);
            CoreVersion = assemblyName.Version.ToString();

            var versionedPFAssembly = Assembly.LoadWithPartialName("CylaLia.ProcessForce.API");
            if (versionedPFAssembly == null)
            {
                throw new FileNotFoundException();
            }
            assemblyName = new AssemblyName(versionedPFAssembly.FullName);
            APIVersion = assemblyName.Version.ToString();
        }
        public void Initialize()
        {
            Getversion();
        }


public System.Reflection.Assembly AssemblyResolve(object sender, System.ResolveEventArgs args)
        {
            try
            {
                var requestedAssemblyName = new AssemblyName(args.Name);
                if (requestedAssemblyName.Name.StartsWith("CylaLia.Core"))
                {
                    var CoreAssembly = Assembly.Load(new AssemblyName($@"Cylalia.Core,Version={CoreVersion} , Culture=neutral,  
                                                                                            PublicKeyToken=481e6d68a5467cbe"));
                    // Satellite resource requests, such as CylaLia.Core.resources, are not served
                    // by this handler.
                    if (requestedAssemblyName.Name.EndsWith(".resources"))
                    {
                        return null;
                    }

                    return CoreAssembly;

                }
                else if (requestedAssemblyName.Name.StartsWith("CylaLia.ProcessForce.API"))
                {
                    var CPAssembly = Assembly.Load(new AssemblyName($@"Cylalia.ProcessForce.API,Version={APIVersion} , Culture=neutral,  
PublicKeyToken=481e6d68a5467cbe"));
                    if (requestedAssemblyName.Name.EndsWith(".resources"))
                    {
                        return null;
                    }
                    return CPAssembly;
                }

                // Names outside the two CylaLia prefixes are left unresolved by this handler.
                return null;


            }
            catch (AggregateException e)
            {
                // Logging the inner exception when there is one shows the underlying cause rather
                // than the wrapper.
                if (e.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, e.Message, e);
                }
                return null;
            }
            catch (Exception e)
            {
                // Any other failure, such as the load throwing, is logged at Error and yields null
                // instead of propagating.
                logger.Log(LogLevel.Error, e.Message, e);
                return null;
            }
        }

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
