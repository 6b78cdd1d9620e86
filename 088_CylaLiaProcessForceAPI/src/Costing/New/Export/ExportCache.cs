/*
 * Holds reusable export state: an ordered property array, a flag and a list of dynamic column
 * definitions. The empty constructor leaves them null or false.
 */
using CylaLia.ProcessForce.API.Costing.New.Export;
using Newtonsoft.Json.Linq;
using StructureMap;
using System.Collections.Generic;
using System.Reflection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    [Log(AttributeExclude = true)]
    class ExportCache
    {
        public PropertyInfo[] PropOrder;
        /// <summary>
        /// The protected setter means only this class or a subclass can change the flag.
        /// </summary>
        public bool StandardFirts { get; protected set; }
        public List<DynamicExportDefinition> Dynamics { get; set; }



        public ExportCache()
        {

        }

    }
}
