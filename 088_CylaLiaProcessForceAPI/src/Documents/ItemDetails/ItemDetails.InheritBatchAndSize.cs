/*
 * Exposes an item detail's inherit-batch flag and batch size as properties backed by
 * FieldDictionary entries, each with a change event whose handlers are kept in a numbered slot
 * field.
 */
using System;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        #region Events

        public event EventHandler U_InheritBatchChanged
        {
            // Subscribers are combined into the slot 27 delegate, so invoking that field reaches
            // all of them.
            add => eventHandlerSlot27 += value;
            remove => eventHandlerSlot27 -= value;
        }

        /// <summary>
        /// Marks Yes as the default for designers and serializers only; it assigns nothing to the
        /// stored value.
        /// </summary>
        [DefaultValue(CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)]
        public YesNoType U_InheritBatch
        {
            get => FieldDictionary["U_InheritBatch"].Value;
            set => FieldDictionary["U_InheritBatch"].Value = value;
        }

        public event EventHandler U_BatchSizeChanged
        {
            add => eventHandlerSlot28 += value;
            remove => eventHandlerSlot28 -= value;
        }

        public double U_BatchSize
        {
            // Like the flag, the value lives under a string key that must match the field name
            // exactly.
            get => FieldDictionary["U_BatchSize"].Value;
            set => FieldDictionary["U_BatchSize"].Value = value;
        }

        #endregion
    }
}
