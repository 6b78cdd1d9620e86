/*
 * Holds the LogInst, UserSign and Transfered values on the ingredient record, each with a change
 * event. Each event's add and remove accessors route subscribers into a delegate field held by the
 * class. The matching property setter invokes that delegate only when the value actually changes,
 * a handler is attached and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientMasterData : UDOBean, IIngredientMasterData
    {
        /// <summary>
        /// Subscribers are kept in logInstChangedHandler, which the LogInst setter invokes.
        /// </summary>
        public event EventHandler LogInstChanged
        {
            add
            {
                logInstChangedHandler += value;
            }

            remove
            {
                logInstChangedHandler -= value;
            }
        }

        /// <summary>
        /// gets or sets the LogInst
        /// </summary>
        public int LogInst
        {
            get
            {
                return _logInst;
            }

            set
            {
                // Equal values skip the write and the event: setting 5 when 5 is already held
                // notifies nobody.
                if (_logInst != value)
                {
                    _logInst = value;
                    // The null check avoids invoking with no subscribers; with RaiseEvents false,
                    // the new value is still stored but silently.
                    if (logInstChangedHandler != null && RaiseEvents)
                        logInstChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers are kept in reservedEventHandler5, which only the UserSign setter invokes.
        /// </summary>
        public event EventHandler UserSignChanged
        {
            add
            {
                reservedEventHandler5 += value;
            }

            remove
            {
                reservedEventHandler5 -= value;
            }
        }

        /// <summary>
        /// gets or sets the UserSign
        /// </summary>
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
                    if (reservedEventHandler5 != null && RaiseEvents)
                        reservedEventHandler5(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers are kept in reservedEventHandler6, which only the Transfered setter invokes.
        /// </summary>
        public event EventHandler TransferedChanged
        {
            add
            {
                reservedEventHandler6 += value;
            }

            remove
            {
                reservedEventHandler6 -= value;
            }
        }

        /// <summary>
        /// gets or sets the Transfered
        /// </summary>
        public string Transfered
        {
            get
            {
                return _transfered;
            }

            set
            {
                // String != compares characters, so assigning an equal string raises nothing,
                // while changing null to an empty string counts as a change.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (reservedEventHandler6 != null && RaiseEvents)
                        reservedEventHandler6(this, EventArgs.Empty);
                }
            }
        }
    }
}
