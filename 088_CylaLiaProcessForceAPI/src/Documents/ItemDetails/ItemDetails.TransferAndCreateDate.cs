/*
 * Exposes two ItemDetails fields as typed properties that read and write FieldDictionary entries
 * by key.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails :  UDOBean, IItemDetails
    {
	public event System.EventHandler TransferedChanged;
        [DefaultValue("")]
        public string Transfered { get { return (string)(this.FieldDictionary["Transfered"].Value); } set { this.FieldDictionary["Transfered"].Value = value; } }
        public event System.EventHandler CreateDateChanged;
        /// <summary>
        /// Unboxing a null stored value throws rather than giving a default date.
        /// </summary>
        public DateTime CreateDate { get { return ((DateTime)(this.FieldDictionary["CreateDate"].Value)); } set { this.FieldDictionary["CreateDate"].Value = (DateTime)(value); } }
        public event System.EventHandler CreateTimeChanged;
    }
}
