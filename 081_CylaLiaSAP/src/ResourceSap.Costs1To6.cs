/*
 * Exposes six cost figures of a resource as read-write double properties, and forwards every get
 * and set to the matching Cost member of the wrapped resource object.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class ResourceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Resource, CylaLia.BaseLayer.IBaseSap, IDisposable
    {
        /// <summary>
        /// No value is stored here, so each read or write acts directly on the resource field.
        /// </summary>
        public double Cost1 { get => resource.Cost1; set => resource.Cost1 = value; }
        public double Cost2 { get => resource.Cost2; set => resource.Cost2 = value; }
        public double Cost3 { get => resource.Cost3; set => resource.Cost3 = value; }
        public double Cost4 { get => resource.Cost4; set => resource.Cost4 = value; }
        public double Cost5 { get => resource.Cost5; set => resource.Cost5 = value; }
        public double Cost6 { get => resource.Cost6; set => resource.Cost6 = value; }
    }
}
