using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    partial class ResourcesAccountingAccounts
    {
        /// <summary>
        /// Delegates stay null until a handler is added; invoking a null one throws.
        /// </summary>
        private EventHandler agei;
        private EventHandler agej;
        private EventHandler agek;
        private EventHandler ager;
        private EventHandler ages;
        private EventHandler aget;
        private EventHandler agfa;
        private EventHandler agfe;
        private EventHandler agff;
    }
}
