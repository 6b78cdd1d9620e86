/*
 * Stores creation and update timestamps for the class and raises a change event when one of them
 * gets a new value. Each event's add and remove accessors route subscribers to a numbered handler
 * delegate, which the matching property setter later invokes. The setters share one pattern: they
 * compare, assign, and then notify only if the RaiseEvents flag allows it.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientClassification : UDOBean, IIngredientClassification
    {
        /// <summary>
        /// Subscriptions are kept in ChangeHandler9, the delegate the CreateDate setter invokes.
        /// </summary>
        public event EventHandler CreateDateChanged
        {
            add { ChangeHandler9 += value; }
            remove { ChangeHandler9 -= value; }
        }

        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                // Assigning the value already held stores nothing and raises no event.
                if (_createDate != value)
                {
                    _createDate = value;
                    // When RaiseEvents is false, the new value is still stored but no subscriber
                    // is notified.
                    if (ChangeHandler9 != null && RaiseEvents)
                    {
                        ChangeHandler9(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add { ChangeHandler10 += value; }
            remove { ChangeHandler10 -= value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return _createTime;
            }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    // The same rule applies here, using ChangeHandler10.
                    if (ChangeHandler10 != null && RaiseEvents)
                    {
                        ChangeHandler10(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add { ChangeHandler11 += value; }
            remove { ChangeHandler11 -= value; }
        }

        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // The same rule applies here, using ChangeHandler11.
                    if (ChangeHandler11 != null && RaiseEvents)
                    {
                        ChangeHandler11(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
