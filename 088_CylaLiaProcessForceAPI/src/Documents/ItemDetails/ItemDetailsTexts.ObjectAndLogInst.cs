/*
 * Exposes the Object and LogInst fields as typed properties whose getters and setters both read
 * and write the matching FieldDictionary entry, and declares change events for those fields and
 * U_TxtCode.
 */
using CylaLia.Core.DI.Database;

using PostSharp.Patterns.Diagnostics;

using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetailsTexts : Core.ChildBeans, IItemDetailsTexts
    {
        #region events

        public event EventHandler ObjectChanged;

        public event EventHandler LogInstChanged;

        public event EventHandler U_TxtCodeChanged;

        #endregion events

        #region Propeties

        /// <summary>
        /// DefaultValue only tells designers and serializers what counts as unchanged; it does not
        /// initialise the Object entry.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }

        [System.ComponentModel.DefaultValue(0)]
        public int LogInst
        {
            // The entry's Value is returned as an int here; a value of another type fails at this
            // conversion.
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        #endregion Propeties
    }
}
