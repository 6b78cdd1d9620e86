using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    partial class CostsComparison
    {
        /// <summary>
        /// Delegates stay null until a handler is added; invoking a null one throws.
        /// </summary>
        private EventHandler aghk;
        private EventHandler aghl;
        private EventHandler aghm;
        private EventHandler aghn;
        private EventHandler agho;
        private EventHandler aghp;
        private EventHandler aghr;
        private EventHandler aghs;
        private EventHandler aght;
        private EventHandler aghu;
        private EventHandler agib;
    }
}
