/*
 * Three tracked properties each pair a backing field with a change event. Subscriptions and
 * raising share one handler field per property: ChangeHandler6, 7 and 8. A setter fires its
 * handler only when the value actually changes and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientClassification : UDOBean, IIngredientClassification
    {
        /// <summary>
        /// The custom add and remove store subscribers in ChangeHandler6, the same field the
        /// LogInst setter invokes.
        /// </summary>
        public event EventHandler LogInstChanged {
            add {
                ChangeHandler6 += value;
            }
            remove {
                ChangeHandler6 -= value;
            }
        }
        public event EventHandler UserSignChanged {
            add {
                ChangeHandler7 += value;
            }
            remove {
                ChangeHandler7 -= value;
            }
        }
        public event EventHandler TransferedChanged {
            add {
                ChangeHandler8 += value;
            }
            remove {
                ChangeHandler8 -= value;
            }
        }

        public int LogInst {
            get {
                return _logInst;
            }
            set {
                // An equal value is ignored, so reassigning the same number stores nothing and
                // fires nothing.
                if (_logInst != value) {
                    _logInst = value;
                    // The null check skips invocation when nobody subscribed. With RaiseEvents
                    // false the value is still stored but listeners are not told.
                    if (ChangeHandler6 != null && RaiseEvents)
                        ChangeHandler6(this, EventArgs.Empty);
                }
            }
        }
        public int UserSign {
            get {
                return _userSign;
            }
            set {
                if (_userSign != value) {
                    _userSign = value;
                    if (ChangeHandler7 != null && RaiseEvents)
                        ChangeHandler7(this, EventArgs.Empty);
                }
            }
        }
        public string Transfered {
            get {
                return _transfered;
            }
            set {
                // For strings, != compares contents. An equal string raises no event, while going
                // from null to a value does.
                if (_transfered != value) {
                    _transfered = value;
                    if (ChangeHandler8 != null && RaiseEvents)
                        ChangeHandler8(this, EventArgs.Empty);
                }
            }
        }
    }
}
