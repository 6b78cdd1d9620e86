  /*
   * Keeps the resource type and issue type of an operation resource and raises a change event only
   * when either value actually changes and RaiseEvents is true. The operation code is not stored
   * here but read from the parent object held in BaseUdo. Each event is exposed through explicit
   * add/remove accessors over a private delegate field.
   */
  using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class OperationResources : ChildBeans, IOperationResources
    {
        /// <summary>
        /// Subscribers added through U_IssueTypeChanged; invoked only from the U_IssueType setter.
        /// </summary>
        private EventHandler issueTypeChangedHandler;
        /// <summary>
        /// Holds the subscribers added through U_OprCodeChanged; nothing in this file invokes it.
        /// </summary>
        private EventHandler issueTypeUpdatedHandler;
        /// <summary>
        /// Subscribers added through U_RscTypeChanged; invoked only from the U_RscType setter.
        /// </summary>
        private EventHandler rscTypeChangedHandler;
        #region IOperationResources Members
        public event EventHandler U_RscTypeChanged
        {
            add { rscTypeChangedHandler += value; }
            remove { rscTypeChangedHandler -= value; }
        }

        /// <summary>
        /// U_RscType
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4 }, new string[] { "M", "L", "T", "S" }, 1)]
        public ResourceType U_RscType
        {
            get
            {

                return _u_RscType;
            }
            set
            {
                // Assigning the current value again does nothing, so subscribers never get an
                // event for a repeated assignment.
                if (_u_RscType != value)
                {
                    _u_RscType = value;
                    // When RaiseEvents is false the new value is still stored, just without
                    // notifying anyone.
                    if (rscTypeChangedHandler != null && RaiseEvents)
                        rscTypeChangedHandler(this, EventArgs.Empty);
                }

            }
        }
        public event EventHandler U_IssueTypeChanged
        {
            add { issueTypeChangedHandler += value; }
            remove { issueTypeChangedHandler -= value; }
        }

        /// <summary>
        /// U_IssueType
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "M", "B" }, 1)]
        public IssueType U_IssueType
        {
            get
            {

                return _u_IssueType;
            }
            set
            {
                // Same rule as the resource type: unchanged values are ignored.
                if (_u_IssueType != value)
                {
                    _u_IssueType = value;
                    // The null check skips the call when no handler is subscribed.
                    if (issueTypeChangedHandler != null && RaiseEvents)
                        issueTypeChangedHandler(this, EventArgs.Empty);
                }

            }
        }
        public event EventHandler U_OprCodeChanged
        {
            add { issueTypeUpdatedHandler += value; }
            remove { issueTypeUpdatedHandler -= value; }
        }

        /// <summary>
        /// U_OprCode
        /// </summary>
        public string U_OprCode
        {
            get
            {

                // Reads through to the parent object on every call, so it always reflects the
                // parent's current code; the cast throws if BaseUdo is not an IOperation.
                return ((IOperation)BaseUdo).U_OprCode;
            }
            set
            {

            }
        }
        #endregion
    }
}
