/*
 * Holds the property rows of a test protocol, with each row's values stored in FieldDictionary
 * under their column names. InitChild registers six extra string columns and the row-number
 * column, then hooks value changes. When U_PrpCode changes and the parent protocol has not flagged
 * the change as coming from the UDO, the matching test property is loaded and its business partner
 * relations are copied onto the protocol for this row's line. Adding or updating a row whose
 * valid-from date is later than its valid-to date throws, and a newly added empty row is given a
 * sequence ten above the current maximum.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
	internal class TestProtocolProperties : ChildBeans, ITestProtocolProperties
	{
		public TestProtocolProperties(ChildBeans childBeans) : base(childBeans)
		{
		}

		public TestProtocolProperties(bool master) : base(master)
		{
		}

		public TestProtocolProperties(bool master, IUDOBean masterbean) : base(master, masterbean)
		{
		}

		/// <summary>
		/// The declarations and the ValueChanged subscription are made before base.InitChild, so
		/// they are already in place when the base initialisation runs.
		/// </summary>
		public override void InitChild()
		{
			RowNumUDS = "PrpRowDs";

			UDSDeclaration.Add(new UDSDeclaration("DS_PropertyTableCode", "PrpCodDs", typeof(string)));
			UDSDeclaration.Add(new UDSDeclaration("DS_PropertyName", "PrpNamDs", typeof(string)));
			UDSDeclaration.Add(new UDSDeclaration("DS_ReferenceTableCode", "PrpRfCdDs", typeof(string)));
			UDSDeclaration.Add(new UDSDeclaration("DS_ReferenceName", "PrpRfNmDs", typeof(string)));
			UDSDeclaration.Add(new UDSDeclaration("DS_CreateDate", "PrpCrDDs", typeof(string)));
			UDSDeclaration.Add(new UDSDeclaration("DS_UpdateDate", "PrpUpDDs", typeof(string)));
			ValueChanged += OnValueChanged;
			base.InitChild();
		}

		/// <summary>
		/// Only a change to U_PrpCode leads to further work; every other property name returns at
		/// once.
		/// </summary>
		private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			var propertyName = eventArgs.PropertyName;
			switch (propertyName)
			{
				case "U_PrpCode":
					OnPropertyCodeChanged(sender, eventArgs);
					break;
				default:
					return;
			}
		}

		private void OnPropertyCodeChanged(object sender, EventArgs e)
		{
			// A change flagged on the parent TestProtocol as coming from the UDO is skipped, so
			// relations are copied only for changes made elsewhere.
			if (!(BaseUdo as TestProtocol).ChangedFromUdo)
			{
				ITestProperty tap = UdoFactoryClass.CreateDocument(Token, ObjectTypes.TestProperty);
				// Looks up the Code in @CT_PF_OTPR whose U_TestPrpCode equals this row's
				// U_PrpCode, then loads that test property by key; only a result of 0 leads to
				// copying.
				int res = tap.GetByKey(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OTPR", "Code", "U_TestPrpCode", U_PrpCode));
				if (res == 0)
				{
					ITestProtocol tp = BaseUdo as ITestProtocol;

					// The relations are copied into the protocol's
					// PropertiesBusinessPartnerRelations and tied to this row through U_LineNum.
					BusinessPartnerRelationsHelper.CopyRelations((IEnumerable<IBusinessPartnerRelations>)tap.BusinessPartnerRelations, tp.PropertiesBusinessPartnerRelations, U_LineNum);
				}
			}
		}

		/// <summary>
		/// A row counts as filled only when it has a property code and its dates pass
		/// ValidateDates, so a coded row with a reversed date range still counts as empty.
		/// </summary>
		public override bool IsRowFilled()
		{
			if (!string.IsNullOrEmpty(U_PrpCode) &&
			    ValidateDates(U_ValidFromDate, U_ValidToDate))
			{
				return true;
			}

			return false;
		}

		public override bool BeforeAdd()
		{
			// Uses the same date check as IsRowFilled, but throws instead of returning false, so
			// base.BeforeAdd is not reached.
			if (!ValidateDates(U_ValidFromDate, U_ValidToDate))
			{
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolUDOProperties_InvalidDateRange"),
					"CT_PF_TestTempl");
			}

			return base.BeforeAdd();
		}

		public override bool BeforeUpdate()
		{
			// BeforeUpdate applies the same date-range rule before calling base.BeforeUpdate.
			if (!ValidateDates(U_ValidFromDate, U_ValidToDate))
			{
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolUDOProperties_InvalidDateRange"),
					"CT_PF_TestTempl");
			}

			return base.BeforeUpdate();
		}

		public override void Added(UdoEventArguments e)
		{
			// Only a row that is added from outside the code and is not yet filled gets a new
			// sequence. For example, with existing sequences 10, 20 and 30, the new row gets 40.
			if (!e.Internal && !IsRowFilled())
			{
				U_Sequence = GetMaxValue<int>("U_Sequence") + 10;
			}
		}

		private bool ValidateDates(DateTime from, DateTime to)
		{
			// DateTime.MinValue and MaxValue count as unset, so the order is checked only when
			// both dates are set. A from date after the to date fails, while a from date paired
			// with a MaxValue to date passes.
			if (from != DateTime.MinValue && from != DateTime.MaxValue
			                              && to != DateTime.MinValue && to != DateTime.MaxValue
			                              && from > to)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each property reads and writes FieldDictionary under its own name string, and that
		/// string is what links the property to its column.
		/// </summary>
		public string Code
		{
			get => FieldDictionary["Code"].Value;
			set => FieldDictionary["Code"].Value = value;
		}

		public string DS_CreateDate
		{
			get => FieldDictionary["DS_CreateDate"].Value;
			set => FieldDictionary["DS_CreateDate"].Value = value;
		}

		public string DS_PropertyName
		{
			get => FieldDictionary["DS_PropertyName"].Value;
			set => FieldDictionary["DS_PropertyName"].Value = value;
		}

		public string DS_PropertyTableCode
		{
			get => FieldDictionary["DS_PropertyTableCode"].Value;
			set => FieldDictionary["DS_PropertyTableCode"].Value = value;
		}

		public string DS_ReferenceName
		{
			get => FieldDictionary["DS_ReferenceName"].Value;
			set => FieldDictionary["DS_ReferenceName"].Value = value;
		}

		public string DS_ReferenceTableCode
		{
			get => FieldDictionary["DS_ReferenceTableCode"].Value;
			set => FieldDictionary["DS_ReferenceTableCode"].Value = value;
		}

		public string DS_UpdateDate
		{
			get => FieldDictionary["DS_UpdateDate"].Value;
			set => FieldDictionary["DS_UpdateDate"].Value = value;
		}

		public int LineId
		{
			get => FieldDictionary["LineId"].Value;
			set => FieldDictionary["LineId"].Value = value;
		}

		public int LogInst
		{
			get => FieldDictionary["LogInst"].Value;
			set => FieldDictionary["LogInst"].Value = value;
		}

		public string Object
		{
			get => FieldDictionary["Object"].Value;
			set => FieldDictionary["Object"].Value = value;
		}

		public ConditionType U_Expression
		{
			get => FieldDictionary["U_Expression"].Value;
			set => FieldDictionary["U_Expression"].Value = value;
		}

		public string U_PrpCode
		{
			get => FieldDictionary["U_PrpCode"].Value;
			set => FieldDictionary["U_PrpCode"].Value = value;
		}

		public double U_RangeValueFrom
		{
			get => FieldDictionary["U_RangeValueFrom"].Value;
			set => FieldDictionary["U_RangeValueFrom"].Value = value;
		}

		public double U_RangeValueTo
		{
			get => FieldDictionary["U_RangeValueTo"].Value;
			set => FieldDictionary["U_RangeValueTo"].Value = value;
		}

		public string U_RefCode
		{
			get => FieldDictionary["U_RefCode"].Value;
			set => FieldDictionary["U_RefCode"].Value = value;
		}

		public string U_Remarks
		{
			get => FieldDictionary["U_Remarks"].Value;
			set => FieldDictionary["U_Remarks"].Value = value;
		}

		public int U_Sequence
		{
			get => FieldDictionary["U_Sequence"].Value;
			set => FieldDictionary["U_Sequence"].Value = value;
		}

		public string U_UnitOfMeasure
		{
			get => FieldDictionary["U_UnitOfMeasure"].Value;
			set => FieldDictionary["U_UnitOfMeasure"].Value = value;
		}

		public DateTime U_ValidFromDate
		{
			get => FieldDictionary["U_ValidFromDate"].Value;
			set => FieldDictionary["U_ValidFromDate"].Value = value;
		}

		public DateTime U_ValidToDate
		{
			get => FieldDictionary["U_ValidToDate"].Value;
			set => FieldDictionary["U_ValidToDate"].Value = value;
		}

		/// <summary>
		/// Enumerates the rows through ChildBeansEnum, starting from this row.
		/// </summary>
		public IEnumerator<ITestProtocolProperties> GetEnumerator()
		{
			return new ChildBeansEnum<ITestProtocolProperties>(this);
		}

		/// <summary>
		/// The non-generic enumerator forwards to the typed one.
		/// </summary>
		System.Collections.IEnumerator
			System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
