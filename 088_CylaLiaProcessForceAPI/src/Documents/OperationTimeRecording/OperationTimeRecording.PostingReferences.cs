/*
 * Holds a reference string, a posting date and a transaction number, each behind a setter that
 * stores a new value in its backing field before raising that property's change event, so handlers
 * read the new value. An event fires only when the value differs, a handler is attached and
 * RaiseEvents is true; otherwise the value is still stored.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using System;
    using CylaLia.Core.DI;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        public event EventHandler U_Ref2Changed;

        /// <summary>
        /// Referenece no.2
        /// </summary>
        public string U_Ref2
        {
            get { return _u_Ref2; }
            set
            {
                // String inequality compares contents ordinally, so an equal string raises
                // nothing, while null to an empty string counts as a change.
                if (_u_Ref2 != value)
                {
                    _u_Ref2 = value;
                    if (U_Ref2Changed != null && this.RaiseEvents)
                        U_Ref2Changed(this, EventArgs.Empty);
                }
            }
        }
    }
}

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using System;
    using CylaLia.Core.DI;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    partial class OperationTimeRecording
    {
        public event EventHandler U_PostingDateChanged;

        /// <summary>
        /// Posting Date
        /// </summary>
        public DateTime U_PostingDate
        {
            get { return _u_PostingDate; }
            set
            {
                // DateTime inequality compares ticks only, so a value differing just in Kind is
                // treated as unchanged.
                if (_u_PostingDate != value)
                {
                    _u_PostingDate = value;
                    if (U_PostingDateChanged != null && this.RaiseEvents)
                        U_PostingDateChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using System;
    using CylaLia.Core.DI;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    partial class OperationTimeRecording
    {
        public event EventHandler U_TransIdChanged;

        /// <summary>
        /// TranId
        /// </summary>
        public int U_TransId
        {
            get { return _u_TransId; }
            set
            {
                if (_u_TransId != value)
                {
                    _u_TransId = value;
                    // With RaiseEvents false the new id is kept silently, and no later event
                    // reports it.
                    if (U_TransIdChanged != null && this.RaiseEvents)
                        U_TransIdChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
