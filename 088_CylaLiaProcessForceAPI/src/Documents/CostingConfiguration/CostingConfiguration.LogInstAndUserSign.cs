/*
 * Holds three properties of the costing configuration, each paired with a change event whose
 * handlers live in a delegate field. Each setter stores a new value only when it differs from the
 * current one. It then raises the matching event if at least one handler is attached and
 * RaiseEvents is true. Assigning the same value never fires an event, and a change made while
 * RaiseEvents is false is stored without any notification.
 */
using System;
using CylaLia.Core.DI.Database;
using StructureMap;
using System.Linq.Expressions;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
    internal partial class CostingConfiguration : CylaLia.ProcessForce.API.Core.UDOBean, ICostingConfiguration
    {
        #region LogInst

        /// <summary>
        /// The custom accessors put subscriptions into logInstChanged, which is the field the
        /// LogInst setter invokes.
        /// </summary>
        public event EventHandler LogInstChanged
        {
            add
            {
                logInstChanged += value;
            }
            remove
            {
                logInstChanged -= value;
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
                if (_logInst != value)
                {
                    _logInst = value;
                    // The null check skips the call when nothing is subscribed, and RaiseEvents
                    // set to false suppresses notification even though the new value has already
                    // been stored.
                    if (logInstChanged != null && this.RaiseEvents)
                    {
                        logInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion LogInst

        #region UserSign

        /// <summary>
        /// UserSignChanged subscribers are kept in spareHandlerFive, which is invoked by the
        /// UserSign setter.
        /// </summary>
        public event EventHandler UserSignChanged
        {
            add
            {
                spareHandlerFive += value;
            }
            remove
            {
                spareHandlerFive -= value;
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
                if (_userSign != value)
                {
                    _userSign = value;
                    if (spareHandlerFive != null && this.RaiseEvents)
                    {
                        spareHandlerFive(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion UserSign

        #region Transfered

        /// <summary>
        /// TransferedChanged subscribers are kept in spareHandlerSix.
        /// </summary>
        public event EventHandler TransferedChanged
        {
            add
            {
                spareHandlerSix += value;
            }
            remove
            {
                spareHandlerSix -= value;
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
                // String != compares contents, so assigning an equal string, or null over null,
                // leaves the field unchanged and fires nothing.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (spareHandlerSix != null && this.RaiseEvents)
                    {
                        spareHandlerSix(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion Transfered
    }
}
