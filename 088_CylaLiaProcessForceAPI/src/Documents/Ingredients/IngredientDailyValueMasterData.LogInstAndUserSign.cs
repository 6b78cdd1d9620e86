/*
 * Adds three change-notifying properties, LogInst, UserSign and Transfered, to a partial class.
 * Each setter stores the new value in its backing field only when it differs from the current one.
 * It then invokes that property's handler field, but only when subscribers exist and RaiseEvents
 * is true.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientDailyValueMasterData : Core.UDOBean, IIngredientDailyValueMasterData
    {
        /// <summary>
        /// Subscriptions go to extraEventHandler4, the field the LogInst setter invokes.
        /// </summary>
        public event EventHandler LogInstChanged
        {
            add { extraEventHandler4 += value; }
            remove { extraEventHandler4 -= value; }
        }

        public int LogInst
        {
            get => _logInst;
            set
            {
                // An equal value leaves the field untouched and fires no event.
                if (_logInst != value)
                {
                    _logInst = value;
                    // Handlers run after the store, so they read the new value; with RaiseEvents
                    // false the change happens silently.
                    if (extraEventHandler4 != null && RaiseEvents)
                    {
                        extraEventHandler4.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UserSignChanged
        {
            add { extraEventHandler5 += value; }
            remove { extraEventHandler5 -= value; }
        }

        public int UserSign
        {
            get => _userSign;
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (extraEventHandler5 != null && RaiseEvents)
                    {
                        extraEventHandler5.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add { extraEventHandler6 += value; }
            remove { extraEventHandler6 -= value; }
        }

        public string Transfered
        {
            get => _transfered;
            set
            {
                // String inequality compares contents, so assigning "Y" over "Y" raises nothing,
                // while null to "" counts as a change.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (extraEventHandler6 != null && RaiseEvents)
                    {
                        extraEventHandler6.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
