using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    partial class ResourceCosting
    {
        /// <summary>
        /// The integer fields start at 0. Each delegate is null until a handler is added, and
        /// invoking a null delegate throws NullReferenceException.
        /// </summary>
        private int _docEntry;
        private int _logInst;
        private int _userSign;
        private EventHandler aggo;
        private EventHandler aggr;
        private EventHandler aggs;
        private EventHandler aggt;
        private EventHandler aggu;
        private EventHandler aggy;
        private EventHandler agha;
        private EventHandler aghc;
        private EventHandler aghd;
        private EventHandler approvedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler deletedHandler;
        private EventHandler emailedHandler;
        private EventHandler postedHandler;
        private EventHandler rejectedHandler;
        private EventHandler reopenedHandler;
    }
}
