/*
 * Adds three string properties to the reason code: version, code and description. Each has its own
 * change event. A setter stores a new value only when it differs from the current one. It then
 * notifies that property's subscribers, but only if RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ReasonCode
{
    internal partial class ReasonCode : UDOBean, IReasonCode
    {
        /// <summary>
        /// rxy, rxz and rya hold the handlers of the three change events declared below, in that
        /// order.
        /// </summary>
        private System.EventHandler rxy;
        private System.EventHandler rxz;
        private System.EventHandler rya;
        public event System.EventHandler U_PFDBVersionChanged
        {
            add { this.rxy += value; }
            remove { this.rxy -= value; }
        }

        public string U_PFDBVersion
        {
            get => this._u_PFDBVersion;
            set
            {
                // String inequality compares contents. Assigning "A" over "A" stores nothing and
                // raises nothing, while null versus an empty string counts as a change.
                if (this._u_PFDBVersion != value)
                {
                    this._u_PFDBVersion = value;
                    // With no subscribers or RaiseEvents false, the value is still stored
                    // silently.
                    if (this.rxy != null && this.RaiseEvents)
                        this.rxy((object) this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_ReasonCodeChanged
        {
            add { this.rxz += value; }
            remove { this.rxz -= value; }
        }

        public string U_ReasonCode
        {
            get => this._u_ReasonCode;
            set
            {
                if (this._u_ReasonCode != value)
                {
                    this._u_ReasonCode = value;
                    // Follows the same store-then-notify rule as U_PFDBVersion.
                    if (this.rxz != null && this.RaiseEvents)
                        this.rxz((object) this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_ReasonDescChanged
        {
            add { this.rya += value; }
            remove { this.rya -= value; }
        }

        public string U_ReasonDesc
        {
            get => this._u_ReasonDesc;
            set
            {
                if (this._u_ReasonDesc != value)
                {
                    this._u_ReasonDesc = value;
                    // Follows the same store-then-notify rule as U_PFDBVersion.
                    if (this.rya != null && this.RaiseEvents)
                        this.rya((object) this, System.EventArgs.Empty);
                }
            }
        }
    }
}
