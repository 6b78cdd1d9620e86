/*
 * Gives the class three change-notifying properties: each setter stores a value only when it
 * differs from the current one, then calls the delegate field matching that property if it has
 * subscribers and RaiseEvents is true. Each public event's add and remove accessors subscribe to
 * that same delegate field.
 */
using System;
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Documents;
namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    partial class ItemClassification : UDOBean, IItemClassification
    {
        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                // Equal values return early, so reassigning the same time stores nothing and
                // raises no event.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // When RaiseEvents is false the new value is still stored; only the
                    // notification is skipped.
                    if (spareEventHandler10 != null)
                        if (RaiseEvents)
                            spareEventHandler10(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Subscribers attached here are the ones the UpdateTime setter invokes through
        /// spareEventHandler10.
        /// </summary>
        public event EventHandler UpdateTimeChanged
        {
            add
            {
                spareEventHandler10 += value;
            }
            remove
            {
                spareEventHandler10 -= value;
            }
        }
        public string DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // String inequality compares contents, so a copy with the same text raises no
                // event, while changing null to an empty string does.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (spareEventHandler11 != null)
                        if (RaiseEvents)
                            spareEventHandler11(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler DataSourceChanged
        {
            add
            {
                spareEventHandler11 += value;
            }
            remove
            {
                spareEventHandler11 -= value;
            }
        }
        public string U_ClsCode
        {
            get
            {
                return _u_ClsCode;
            }
            set
            {
                if (_u_ClsCode != value)
                {
                    _u_ClsCode = value;
                    if (spareEventHandler12 != null)
                        if (RaiseEvents)
                            spareEventHandler12(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Handlers go into spareEventHandler12, which only the U_ClsCode setter invokes.
        /// </summary>
        public event EventHandler U_ClsCodeChanged
        {
            add
            {
                spareEventHandler12 += value;
            }
            remove
            {
                spareEventHandler12 -= value;
            }
        }
    }
}
