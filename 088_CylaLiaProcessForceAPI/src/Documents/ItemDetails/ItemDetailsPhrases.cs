/*
 * Exposes Code and LineId through the inherited FieldDictionary, with each property reading and
 * writing the entry keyed by its own name.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsPhrases : ChildBeans, IItemDetailsPhrases
    {
        public event EventHandler CodeChanged;
        public String Code
        {
            // Because nameof supplies the key, renaming a property changes which dictionary entry
            // it uses.
            get => FieldDictionary[nameof(Code)].Value;
            set => FieldDictionary[nameof(Code)].Value = value;
        }

        public event EventHandler LineIdChanged;

        [DefaultValue(0)]
        public int LineId
        {
            get => FieldDictionary[nameof(LineId)].Value;
            set => FieldDictionary[nameof(LineId)].Value = value;
        }
    }
}
