/*
 * Exposes an item's validity and freeze settings by reading and writing the matching properties of
 * the items field, so each get and set goes straight through to that one object. Only Frozen
 * converts its value on the way.
 */
using SAPbobsCOM;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemsSap: BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
		public DateTime ValidFrom
		{
			get
			{ return items.ValidFrom;}
			set
			{ items.ValidFrom = value;}

		}
		public DateTime ValidTo
		{
			get
			{ return items.ValidTo; }
			set
			{ items.ValidTo = value; }

		}
		public string ValidRemarks
		{
			get
			{ return items.ValidRemarks; }
			set
			{ items.ValidRemarks = value; }

		}

		/// <summary>
		/// Converts between the layer's BoYesNoEnum and SAPbobsCOM's BoYesNoEnum in both
		/// directions, so callers of this property see only the layer's type.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum Frozen
		{
			get
			{ return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(items.Frozen); }
			set
			{ items.Frozen = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

		}
		public DateTime FrozenFrom
		{
			get
			{ return items.FrozenFrom; }
			set
			{ items.FrozenFrom = value; }

		}
		public DateTime FrozenTo
		{
			get
			{ return items.FrozenTo; }
			set
			{ items.FrozenTo = value; }
		}
	}

}
