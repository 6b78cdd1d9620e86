using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    partial class ResourcesAccounting
    {
        /// <summary>
        /// Each delegate is null until a handler is added.
        /// </summary>
        private EventHandler agcl;
        private EventHandler agcr;
        private EventHandler agcs;
        private EventHandler agct;
        private EventHandler agcy;
        private EventHandler canceledChangedHandler;
    }
}
