/*
 * Holds a cost category master-data record with change events on its active and default flags, and
 * guards it on add and on cost-code change. The constructor marks the record as master data, binds
 * it to its UDO code and table, and subscribes a handler that refuses cost-code changes while the
 * category is the default one. Before adding, the record requires a cost code and name, then takes
 * one generated code as both its Code and Name before the base add runs.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
	internal partial class CostCategory : UDOBean, ICostCategory
	{
		#region Properties

		#region U_

		public event EventHandler U_ActiveChanged
		{
			add { activeChangedHandlers += value; }
			remove { activeChangedHandlers -= value; }
		}

		public string U_Active
		{
			get { return _u_Active; }
			set
			{
				// Assigning an equal value does nothing, so handlers fire only on a real change
				// and only while RaiseEvents is true; a new value is still stored when events are
				// suppressed.
				if (_u_Active != value)
				{
					_u_Active = value;
					if (activeChangedHandlers != null && RaiseEvents)
						activeChangedHandlers(this, System.EventArgs.Empty);
				}
			}
		}

		public event EventHandler U_DefaultChanged
		{
			add { defaultChangedHandlers += value; }
			remove { defaultChangedHandlers -= value; }
		}

		public string U_Default
		{
			get { return _u_Default; }
			set
			{
				if (_u_Default != value)
				{
					_u_Default = value;
					if (defaultChangedHandlers != null && RaiseEvents)
						defaultChangedHandlers(this, System.EventArgs.Empty);
				}
			}
		}

		private string _u_DfltCostPriceList { get; set; }

		public string U_DfltCostPriceList
		{
			get { return _u_DfltCostPriceList; }
			set { if (_u_DfltCostPriceList != value) _u_DfltCostPriceList = value; }
		}


		#endregion

		#endregion

		#region ValidProperties

		/// <summary>
		/// Only the exact value "Y" marks the default category; "y" or an empty value count as not
		/// default, so such a category can be deleted.
		/// </summary>
		private bool CanBeDeleted
		{
			get
			{
				if (U_Default == "Y")
					return false;
				return true;
			}
		}


		#endregion

		#region private fields

		private string _code = string.Empty;
		private string _name = string.Empty;
		private string _canceled = string.Empty;
		private string _object = string.Empty;
		private string _transfered = string.Empty;
		/// <summary>
		/// New records start dated today, with their times at DateTime.MinValue until they are set.
		/// </summary>
		private DateTime _createDate = DateTime.Today;
		private DateTime _createTime = DateTime.MinValue;
		private DateTime _updateDate = DateTime.Today;
		private DateTime _updateTime = DateTime.MinValue;
		private string _dataSource = string.Empty;
		private string _u_PFVersion = string.Empty;
		private string _u_PFDBVersion = string.Empty;
		private string _u_CostCode = string.Empty;
		private string _u_CostName = string.Empty;
		private string _u_Active = string.Empty;
		private string _u_Default = string.Empty;

		#endregion

		public CostCategory()
		{
			DocumentType = UDOTypes.MasterData;
			List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>();
			Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
			ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
			UDOCode = "CT_PF_CostCategory";
			TableName = "CT_PF_OCCT";
			// Subscribing here ties the default-category guard to every instance from construction
			// on.
			U_CostCodeChanged += CostCategory_U_CostCodeChanged;
		}

		private void CostCategory_U_CostCodeChanged(object sender, EventArgs e)
		{
			// Throws a translated UDOException carrying this UDO code, so changing a default
			// category's cost code ends in an error.
			if (!CanBeDeleted)
				throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_CostCategory_DefaultCostCategoryCodeCannotBeChanged"), UDOCode);
		}

		protected override bool BeforeAdd()
		{
			if (string.IsNullOrEmpty(U_CostCode))
				throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_CostCategory_CostCodeCannotBeEmpty"), UDOCode);
			if (string.IsNullOrEmpty(U_CostName))
				throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_CostCategory_CostNameCannotBeEmpty"), UDOCode);

			// The generator is keyed by the table name and the session Token; an empty result
			// stops the add instead of saving a record without a key.
			string code = new CodeGenerator("CT_PF_OCCT").GenerateCode(Token);
			if (string.IsNullOrEmpty(code))
				throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
			// Code and Name both get the same generated value, overwriting whatever was assigned
			// to them before.
			Code = code;
			Name = code;

			return base.BeforeAdd();
		}
	}
}
