/*
 * Holds per-type settings: a type name, lists of method and property names to leave out, and three
 * optional callbacks that each take an object and a BaseCOMBridge.
 */
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

using System;
using System.Collections.Generic;

namespace CylaLia.SAP.BaseCom
{
    [Log]
    public class CylaLiaSapDecriptor
    {
        /// <summary>
        /// Both lists start empty, not null, so names can be added at once; the setters can still
        /// replace them with null.
        /// </summary>
        public CylaLiaSapDecriptor()
        {
            ExcludeMethod = new List<string>();
            ExcludeProperties = new List<string>();
        }

        public string TypeName { get => typeName; set => typeName = value; }

        public List<string> ExcludeMethod { get => excludeMethod; set => excludeMethod = value; }

        public List<string> ExcludeProperties { get => excludeProperties; set => excludeProperties = value; }

        /// <summary>
        /// All three callbacks default to null, so check each one before invoking it.
        /// </summary>
        public Action<object, BaseCOMBridge> InjectedRebuild = null;

        public Action<object, BaseCOMBridge> BeforeRebuid = null;

        public Action<object, BaseCOMBridge> AfterRebuid = null;
        private string typeName;
        private List<string> excludeMethod;
        private List<string> excludeProperties;
    }
}
