/*
 * Exposes three Wordbook string values, U_WordCode, U_WordName and U_WordRemarks, each with its
 * own change event. A setter stores a new value only when it differs from the current one. It then
 * invokes that property's delegate field, but only if a handler is attached and RaiseEvents is
 * true.
 */
namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    using System;

    using ProcessForce.API.Core;

    internal partial class Wordbook : UDOBean, IWordbook, IUDOBean, IDisposable
    {
        /// <summary>
        /// Each delegate field backs one event: this one U_WordCodeChanged, the next
        /// U_WordNameChanged and the last U_WordRemarksChanged.
        /// </summary>
        private EventHandler DataSourceChangedHandler;
        private EventHandler ItemPropChangedHandler;
        private EventHandler TestPropChangedHandler;
        public event EventHandler U_WordCodeChanged
        {
            add { DataSourceChangedHandler += value; }
            remove { DataSourceChangedHandler -= value; }
        }

        public string U_WordCode
        {
            get
            {
                return _u_WordCode;
            }
            set
            {
                // Strings compare by value, so assigning an equal string, or null over null,
                // raises nothing.
                if (_u_WordCode != value)
                {
                    _u_WordCode = value;
                    // When RaiseEvents is false the value still changes, but no subscriber hears
                    // of it.
                    if (DataSourceChangedHandler != null && RaiseEvents)
                    {
                        DataSourceChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_WordNameChanged
        {
            add { ItemPropChangedHandler += value; }
            remove { ItemPropChangedHandler -= value; }
        }

        public string U_WordName
        {
            get
            {
                return _u_WordName;
            }
            set
            {
                if (_u_WordName != value)
                {
                    _u_WordName = value;
                    if (ItemPropChangedHandler != null && RaiseEvents)
                    {
                        ItemPropChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_WordRemarksChanged
        {
            add { TestPropChangedHandler += value; }
            remove { TestPropChangedHandler -= value; }
        }

        public string U_WordRemarks
        {
            get
            {
                return _u_WordRemarks;
            }
            set
            {
                if (_u_WordRemarks != value)
                {
                    _u_WordRemarks = value;
                    // The call comes after the field is written, so handlers reading U_WordRemarks
                    // see the new value.
                    if (TestPropChangedHandler != null && RaiseEvents)
                    {
                        TestPropChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
