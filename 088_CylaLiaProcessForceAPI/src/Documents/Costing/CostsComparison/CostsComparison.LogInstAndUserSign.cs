/*
 * Gives the costs comparison object three change-notifying properties: two integers and one
 * string. Each setter stores a value only when it differs from the current one. It then raises the
 * matching event with empty arguments, but only if a handler is attached and RaiseEvents is true.
 */
using System;

using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    internal partial class CostsComparison : UDOBean, ICostsComparison
    {
        public event EventHandler LogInstChanged
        {
            // Handlers are combined into the aghm delegate field, which the LogInst setter checks
            // and invokes directly.
            add
            {
                aghm += value;
            }

            remove
            {
                aghm -= value;
            }
        }

        public int LogInst
        {
            get
            {
                return _logInst;
            }

            set
            {
                // Assigning the current value again changes nothing and raises no event; setting 5
                // when LogInst is already 5 calls no handler.
                if ((_logInst != value))
                {
                    this._logInst = value;
                    // With no handler attached the call is skipped; with RaiseEvents false the
                    // value still changes silently.
                    if ((this.aghm != null)
                                && RaiseEvents)
                    {
                        this.aghm(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UserSignChanged
        {
            add
            {
                aghn += value;
            }

            remove
            {
                aghn -= value;
            }
        }

        public int UserSign
        {
            get
            {
                return _userSign;
            }

            set
            {
                // Same rule as LogInst: an equal value is ignored.
                if ((_userSign != value))
                {
                    this._userSign = value;
                    if ((this.aghn != null)
                                && RaiseEvents)
                    {
                        this.aghn(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add
            {
                agho += value;
            }

            remove
            {
                agho -= value;
            }
        }

        public string Transfered
        {
            get
            {
                return _transfered;
            }

            set
            {
                // Strings compare by content, so an equal string from another instance, or null
                // over null, raises no event.
                if ((_transfered != value))
                {
                    this._transfered = value;
                    if ((this.agho != null)
                                && RaiseEvents)
                    {
                        this.agho(this, System.EventArgs.Empty);
                    }
                }
            }
        }
    }
}
