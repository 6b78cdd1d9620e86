/*
 * Exposes attributes 22 through 27 as string properties that read and write straight through to
 * the wrapped itemsattributegroups object, keeping no local copy, so each value lives only in that
 * object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
	internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemsAttributeGroups, IDisposable, IBaseSap
	{
		/// <summary>
		/// The getter and setter pass the value along unchanged, null included, and the other
		/// properties here follow the same pattern.
		/// </summary>
		public string Attribute22
		{
			get
			{
				return this.itemsattributegroups.Attribute22;
			}
			set
			{
				this.itemsattributegroups.Attribute22 = value;
			}
		}

		public string Attribute23
		{
			get
			{
				return this.itemsattributegroups.Attribute23;
			}
			set
			{
				this.itemsattributegroups.Attribute23 = value;
			}
		}

		public string Attribute24
		{
			get
			{
				return this.itemsattributegroups.Attribute24;
			}
			set
			{
				this.itemsattributegroups.Attribute24 = value;
			}
		}

		/// <summary>
		/// Each property maps to the attribute with the same number, so Attribute25 reads and
		/// writes Attribute25.
		/// </summary>
		public string Attribute25
		{
			get
			{
				return this.itemsattributegroups.Attribute25;
			}
			set
			{
				this.itemsattributegroups.Attribute25 = value;
			}
		}

		public string Attribute26
		{
			get
			{
				return this.itemsattributegroups.Attribute26;
			}
			set
			{
				this.itemsattributegroups.Attribute26 = value;
			}
		}

		/// <summary>
		/// Attribute27 is the highest attribute number exposed here.
		/// </summary>
		public string Attribute27
		{
			get
			{
				return this.itemsattributegroups.Attribute27;
			}
			set
			{
				this.itemsattributegroups.Attribute27 = value;
			}
		}
	}
}
