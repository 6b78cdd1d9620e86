/*
 * Exposes three properties, LogInst, UserSign and Transfered, each stored in a backing field and
 * paired with its own change event. A setter raises its event only when the new value differs from
 * the stored one and RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        /// <summary>
        /// Each delegate field holds the subscribers of one event: 4 for LogInst, 5 for UserSign, 6
        /// for Transfered. The explicit add and remove accessors combine handlers into them.
        /// </summary>
        private System.EventHandler changeHandler4;
        private System.EventHandler changeHandler5;
        private System.EventHandler changeHandler6;
        public int LogInst
        {
            get => _logInst;
            set
            {
                // Assigning the current value changes nothing and fires nothing. The field is
                // updated before handlers run, so they read the new value.
                if (_logInst != value)
                {
                    _logInst = value;
                    if (changeHandler4 != null && RaiseEvents)
                    {
                        changeHandler4.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler LogInstChanged
        {
            add { changeHandler4 += value; }
            remove { changeHandler4 -= value; }
        }

        public int UserSign
        {
            get => _userSign;
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (changeHandler5 != null && RaiseEvents)
                    {
                        changeHandler5.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler UserSignChanged
        {
            add { changeHandler5 += value; }
            remove { changeHandler5 -= value; }
        }

        public string Transfered
        {
            get => _transfered;
            set
            {
                // String != compares contents, so an equal string raises nothing, while null and
                // an empty string count as different.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (changeHandler6 != null && RaiseEvents)
                    {
                        changeHandler6.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler TransferedChanged
        {
            add { changeHandler6 += value; }
            remove { changeHandler6 -= value; }
        }
    }
}
