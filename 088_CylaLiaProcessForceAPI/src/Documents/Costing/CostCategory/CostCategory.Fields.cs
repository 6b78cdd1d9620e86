using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
    partial class CostCategory
    {
        /// <summary>
        /// Delegate fields are null until a handler is added. Invoking one while null throws
        /// NullReferenceException.
        /// </summary>
        private EventHandler CostCodeChangedHandler;
        private EventHandler CostNameChangedHandler;
        private EventHandler PfdbVersionChangedHandler;
        /// <summary>
        /// Integer fields start at 0.
        /// </summary>
        private int _docEntry;
        private int _logInst;
        private int _userSign;
        private EventHandler activeChangedHandlers;
        private EventHandler agix;
        private EventHandler agiy;
        private EventHandler dataSourceChangedHandler;
        private EventHandler defaultChangedHandlers;
        private EventHandler docEntryChanged;
        private EventHandler logInstChangedHandler;
        private EventHandler transferedChangedHandler;
        private EventHandler uPFVersionChangedHandler;
        private EventHandler updateTimeChangedHandler;
        private EventHandler userSignChangedHandler;
    }
}
