/*
 * Holds three string values of an item property record, each paired with a change event. A setter
 * stores a new value and, when it differs and RaiseEvents is true, invokes the handler field
 * behind its paired event with EventArgs.Empty.
 */
using System;
using CylaLia.Core.DI.Database;

using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    internal partial class ItemProperty : UDOBean, IItemProperty
    {
        /// <summary>
        /// Subscribers are kept in PrpNameChangedHandler, the field the DataSource setter invokes.
        /// </summary>
        public event EventHandler DataSourceChanged
        {
            add { PrpNameChangedHandler += value; }
            remove { PrpNameChangedHandler -= value; }
        }
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // Strings compare by value, so assigning an equal string raises nothing, while
                // going from or to null counts as a change.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    // With RaiseEvents false the value is still stored, but no subscriber hears of
                    // it.
                    if ((PrpNameChangedHandler != null) && (RaiseEvents))
                        PrpNameChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Subscribers are kept in PrpDescChangedHandler, which the U_PrpCode setter raises.
        /// </summary>
        public event EventHandler U_PrpCodeChanged
        {
            add { PrpDescChangedHandler += value; }
            remove { PrpDescChangedHandler -= value; }
        }
        public string U_PrpCode
        {
            get { return _u_PrpCode; }
            set
            {
                if (_u_PrpCode != value)
                {
                    _u_PrpCode = value;
                    if ((PrpDescChangedHandler != null) && (RaiseEvents))
                        PrpDescChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Subscribers are kept in UoMChangedHandler, which the U_PrpName setter raises.
        /// </summary>
        public event EventHandler U_PrpNameChanged
        {
            add { UoMChangedHandler += value; }
            remove { UoMChangedHandler -= value; }
        }
        public string U_PrpName
        {
            get { return _u_PrpName; }
            set
            {
                if (_u_PrpName != value)
                {
                    _u_PrpName = value;
                    if ((UoMChangedHandler != null) && (RaiseEvents))
                        UoMChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
