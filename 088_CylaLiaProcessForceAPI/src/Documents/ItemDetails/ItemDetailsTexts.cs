/*
 * Exposes a text line's Code and LineId as properties backed by the inherited FieldDictionary, so
 * each read and write goes straight to the entry with that key.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.ComponentModel;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsTexts : ChildBeans, IItemDetailsTexts
    {
        public event EventHandler CodeChanged;

        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public event EventHandler LineIdChanged;

        /// <summary>
        /// DefaultValue only records metadata for designers and serializers; it does not set
        /// LineId's starting value.
        /// </summary>
        [DefaultValue(0)]
        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }

        }
    }
}
