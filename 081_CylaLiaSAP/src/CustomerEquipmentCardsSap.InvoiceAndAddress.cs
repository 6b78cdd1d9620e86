/*
 * Exposes a customer equipment card's item description, invoice data, delivery date, contact phone
 * and address as properties. Each property reads and writes straight through to the wrapped
 * customerequipmentcards object and keeps no state of its own. Getters are excluded from PostSharp
 * logging.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class CustomerEquipmentCardsSap : BaseCOMBridge, CustomerEquipmentCards, IBaseSap, IDisposable
    {
        public string ItemDescription
        {
            // The exclusion covers only the getter, so reads skip the logging aspect while the
            // setter is left to whatever the aspect configures.
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.ItemDescription;
            set => customerequipmentcards.ItemDescription = value;
        }

        public int InvoiceCode
        {
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.InvoiceCode;
            set => customerequipmentcards.InvoiceCode = value;
        }

        /// <summary>
        /// There is no setter, so InvoiceNumber, DeliveryDate and ContactPhone cannot be assigned
        /// through this class.
        /// </summary>
        public int InvoiceNumber
        {
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.InvoiceNumber;
        }

        public DateTime DeliveryDate
        {
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.DeliveryDate;
        }

        public string ContactPhone
        {
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.ContactPhone;
        }

        /// <summary>
        /// Values pass through unchecked and unchanged, so null or empty strings reach
        /// customerequipmentcards as given.
        /// </summary>
        public string Street
        {
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.Street;
            set => customerequipmentcards.Street = value;
        }

        public string Block
        {
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.Block;
            set => customerequipmentcards.Block = value;
        }

        public string ZipCode
        {
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.ZipCode;
            set => customerequipmentcards.ZipCode = value;
        }

        /// <summary>
        /// Reads return the wrapped object's current value because no local copy is kept.
        /// </summary>
        public string City
        {
            [Log(AttributeExclude = true)]
            get => customerequipmentcards.City;
            set => customerequipmentcards.City = value;
        }
    }
}
