/*
 * Exposes a group row's from-date, to-date and group code as typed properties. Each property reads
 * and writes the entry of the shared FieldDictionary under its own field name, so that dictionary
 * remains the one store for these values.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetailsGroups : ChildBeans, IItemDetailsGroups
    {

        public event EventHandler U_FromDateChanged;

        /// <summary>
        /// The getter and setter use the same key, "U_FromDate".
        /// </summary>
        public System.DateTime U_FromDate
        {
            get
            {
                return this.FieldDictionary["U_FromDate"].Value;
            }
            set
            {
                this.FieldDictionary["U_FromDate"].Value = value;
            }
        }

        public event EventHandler U_ToDateChanged;

        public System.DateTime U_ToDate
        {
            get
            {
                return this.FieldDictionary["U_ToDate"].Value;
            }
            set
            {
                this.FieldDictionary["U_ToDate"].Value = value;
            }
        }

        /// <summary>
        /// The attribute only tells designers and serializers the default; it does not put an empty
        /// string into the field.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string U_GrpCode
        {
            get
            {
                // A stored value that is not a string fails at this cast, while null passes
                // through.
                return ((string)(this.FieldDictionary["U_GrpCode"].Value));
            }
            set
            {
                this.FieldDictionary["U_GrpCode"].Value = value;
            }
        }

    }
}
