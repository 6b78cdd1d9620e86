/*
 * Holds static, process-wide state: a repository path, a settable delegate that returns UDO
 * schemas, and a call that clears the representation provider for a given token.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core.InternalShema;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;



namespace CylaLia.ProcessForce.API.Core
{
    public class UnitTestingConstaints
    {
        public static string UdoRepresentationRepositoryPath;

        public static Func<List<UDOSchema>> GetSchemasDelegate { get; set; }

        /// <summary>
        /// Token selects which representation provider gets cleared.
        /// </summary>
        public static void ClearSchemas(string Token)
        {
            InternalShema.UDORepresentation.GetRepresentationProvider(Token).Clear();
        }
    }
}
