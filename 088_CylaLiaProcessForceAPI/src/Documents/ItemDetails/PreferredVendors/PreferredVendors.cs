/*
 * Exposes a preferred-vendor record's Code and Name as properties that read and write entries in
 * the inherited field dictionary, each declared beside a change event.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    internal partial class PreferredVendors : UDOBean, IPreferredVendors
    {
        public event EventHandler CodeChanged;
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public event EventHandler NameChanged;
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
    }
}
