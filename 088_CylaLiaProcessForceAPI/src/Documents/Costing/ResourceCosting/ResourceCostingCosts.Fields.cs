using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    partial class ResourceCostingCosts
    {
        /// <summary>
        /// Delegates stay null until a handler is added; invoking a null one throws.
        /// </summary>
        private EventHandler agfv;
        private EventHandler agfw;
        private EventHandler agfx;
        private EventHandler agfy;
        private EventHandler agga;
        private EventHandler aggd;
        private EventHandler agge;
        private EventHandler aggg;
        private EventHandler aggh;
        private EventHandler aggi;
    }
}
