/*
 * Holds three string values of a partial UDOBean class, the data source, property code and
 * property name, and raises an event for each when its value actually changes. Each setter
 * notifies through a private delegate field, and the matching event's accessors add and remove
 * handlers on that same field.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    internal partial class OperationInOutProperty : UDOBean, IOperationInOutProperty
    {
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // String equality is by value, so assigning the same text, or null over null,
                // raises nothing.
                if (_dataSource != value)
                {
                    // The field is set before handlers run, so they read the new value.
                    _dataSource = value;
                    // When RaiseEvents is false, the value still changes silently.
                    if (dataSourceChangedHandler != null && RaiseEvents)
                        dataSourceChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DataSourceChanged
        {
            add { dataSourceChangedHandler += value; }
            remove { dataSourceChangedHandler -= value; }
        }

        public string U_PrpCode
        {
            get { return _u_OprPrpCode; }
            set
            {
                if (_u_OprPrpCode != value)
                {
                    _u_OprPrpCode = value;
                    if (codeChangedHandler2 != null && RaiseEvents)
                        codeChangedHandler2(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Handlers added here fire from the U_PrpCode setter.
        /// </summary>
        public event EventHandler U_OprPrpCodeChanged
        {
            add { codeChangedHandler2 += value; }
            remove { codeChangedHandler2 -= value; }
        }

        public string U_PrpName
        {
            get { return _u_OprPrpName; }
            set
            {
                if (_u_OprPrpName != value)
                {
                    _u_OprPrpName = value;
                    if (nameChangedHandler2 != null && RaiseEvents)
                        nameChangedHandler2(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Handlers added here fire from the U_PrpName setter.
        /// </summary>
        public event EventHandler U_OprPrpNameChanged
        {
            add { nameChangedHandler2 += value; }
            remove { nameChangedHandler2 -= value; }
        }
    }
}
