/*
 * Exposes three batch-creation settings of an item-details record as properties that read and
 * write FieldDictionary entries by field name, so each value lives in that shared dictionary. Two
 * settings also offer change events, whose handlers these accessors only store in delegate fields
 * and never invoke.
 */
using System;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : Core.UDOBean, IItemDetails
    {
        /// <summary>
        /// DefaultValueAttribute only records Yes as metadata for designers and serializers; it
        /// does not assign the field.
        /// </summary>
        [System.ComponentModel.DefaultValue(CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_InheritFromItmGrp
		{
			get
			{
				return this.FieldDictionary[("U_InheritFromItmGrp")].Value;
			}
			set
			{
				this.FieldDictionary[("U_InheritFromItmGrp")].Value = value;
			}
		}
		
		/// <summary>
		/// Subscriptions are combined into eventHandlerSlot42, so adding the same handler twice
		/// makes it run twice when that delegate is invoked.
		/// </summary>
		public event System.EventHandler U_BatchCreateChanged
		{
			add
			{
				this.eventHandlerSlot42 += value;
			}
			remove
			{
				this.eventHandlerSlot42 -= value;
			}
		}
		
		[System.ComponentModel.DefaultValue(CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_BatchCreate
		{
			get
			{
				return this.FieldDictionary[("U_BatchCreate")].Value;
			}
			set
			{
				this.FieldDictionary[("U_BatchCreate")].Value = value;
			}
		}
		
		public event System.EventHandler U_GenBatchPointChanged
		{
			add
			{
				this.afia += value;
			}
			remove
			{
				this.afia -= value;
			}
		}
		
		[System.ComponentModel.DefaultValue(CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.GeneratingBatchStatus.IsCreated)]
		public CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.GeneratingBatchStatus U_GenBatchPoint
		{
			get
			{
				return this.FieldDictionary[("U_GenBatchPoint")].Value;
			}
			set
			{
				this.FieldDictionary[("U_GenBatchPoint")].Value = value;
			}
		}
    }
}
