/*
 * Exposes a classification's class code and its from and to dates as typed properties that read
 * and write FieldDictionary entries keyed by field name, with subscription hooks for date changes.
 */
using System;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsClassifications : ChildBeans, IItemDetailsClassifications
    {
        /// <summary>
        /// This attribute is only metadata and does not set the field's initial value.
        /// </summary>
        [DefaultValue("")]
        public string U_ClsCode
        {
            get => (string)FieldDictionary["U_ClsCode"].Value;
            set => FieldDictionary["U_ClsCode"].Value = value;
        }

        public event EventHandler U_FromDateChanged
        {
            // Subscribers are combined into fromDateChangedHandler, so whatever invokes that
            // delegate reaches them.
            add { fromDateChangedHandler += value; }
            remove { fromDateChangedHandler -= value; }
        }

        public DateTime U_FromDate
        {
            // The dynamic cast defers conversion to run time, so a stored value that cannot
            // convert to DateTime, including null, throws RuntimeBinderException.
            get => (dynamic) FieldDictionary["U_FromDate"].Value;
            set => FieldDictionary["U_FromDate"].Value = value;
        }

        public event EventHandler U_ToDateChanged
        {
            add { toDateChangedHandler += value; }
            remove { toDateChangedHandler -= value; }
        }

        public DateTime U_ToDate
        {
            get => (dynamic) FieldDictionary["U_ToDate"].Value;
            set => FieldDictionary["U_ToDate"].Value = value;
        }
    }
}
