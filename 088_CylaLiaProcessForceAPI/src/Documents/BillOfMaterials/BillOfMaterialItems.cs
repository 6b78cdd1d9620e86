/*
 * Holds the item lines of a bill of material as a child collection, with most properties reading
 * and writing the FieldDictionary entry of the same name. InitChild registers extra display fields
 * and hooks the ValueChanging and ValueChanged handlers, which switch on the property name. A
 * change to U_ItemCode is first refused while routing input/output lines still point at this line.
 * After the change, the line is refilled from the item's data: description, unit of measure,
 * warehouse, issue method, sequence, formula, quantities, revision and yield. A revision change is
 * checked against the revision table, and Added gives new empty lines a sequence 10 above the
 * current maximum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
	internal class BillOfMaterialItems : ChildBeans, IBillOfMaterialItems, IUDOChildBean, IEnumerable<IBillOfMaterialItems>
	{
		/// <summary>
		/// Like the other field properties, this has no storage of its own; the value lives in
		/// FieldDictionary under the literal name, and the change handlers match on these same
		/// names.
		/// </summary>
		public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }

		public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }

		public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }

		public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }

		public int U_Sequence { get { return FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }

		public string U_ItemCode { get { return FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary["U_ItemCode"].Value = value; } }

		public string U_Description { get { return FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }

		public string U_Revision { get { return FieldDictionary["U_Revision"].Value; } set { FieldDictionary["U_Revision"].Value = value; } }

		public double U_Factor { get { return FieldDictionary["U_Factor"].Value; } set { FieldDictionary["U_Factor"].Value = value; } }
		public string U_FactorDescription { get { return FieldDictionary["U_FactorDescription"].Value; } set { FieldDictionary["U_FactorDescription"].Value = value; } }
		public double U_Quantity { get { return FieldDictionary["U_Quantity"].Value; } set { FieldDictionary["U_Quantity"].Value = value; } }
		public double U_Result { get { return FieldDictionary["U_Result"].Value; } set { FieldDictionary["U_Result"].Value = value; } }

		public double U_BatchResult { get { return FieldDictionary["U_BatchResult"].Value; } set { FieldDictionary["U_BatchResult"].Value = value; } }

		public string U_Formula { get { return FieldDictionary["U_Formula"].Value; } set { FieldDictionary["U_Formula"].Value = value; } }

		public string U_InventoryUoM { get { return FieldDictionary["U_InventoryUoM"].Value; } set { FieldDictionary["U_InventoryUoM"].Value = value; } }

		public double U_ScrapPercentage { get { return FieldDictionary["U_ScrapPercentage"].Value; } set { FieldDictionary["U_ScrapPercentage"].Value = value; } }

		public string U_IssueType { get { return FieldDictionary["U_IssueType"].Value; } set { FieldDictionary["U_IssueType"].Value = value; } }

		public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }

		public string U_WhsCode { get { return FieldDictionary["U_WhsCode"].Value; } set { FieldDictionary["U_WhsCode"].Value = value; } }
		public double U_Price { get { return FieldDictionary["U_Price"].Value; } set { FieldDictionary["U_Price"].Value = value; } }

		public int U_PriceList { get { return FieldDictionary["U_PriceList"].Value; } set { FieldDictionary["U_PriceList"].Value = value; } }

		public string U_Currency { get { return FieldDictionary["U_Currency"].Value; } set { FieldDictionary["U_Currency"].Value = value; } }

		public string U_OccrCode { get { return FieldDictionary["U_OccrCode"].Value; } set { FieldDictionary["U_OccrCode"].Value = value; } }

		public string U_OcrCode { get { return FieldDictionary["U_OcrCode"].Value; } set { FieldDictionary["U_OcrCode"].Value = value; } }

		public string U_OcrCode2 { get { return FieldDictionary["U_OcrCode2"].Value; } set { FieldDictionary["U_OcrCode2"].Value = value; } }

		public string U_OcrCode3 { get { return FieldDictionary["U_OcrCode3"].Value; } set { FieldDictionary["U_OcrCode3"].Value = value; } }

		public string U_OcrCode4 { get { return FieldDictionary["U_OcrCode4"].Value; } set { FieldDictionary["U_OcrCode4"].Value = value; } }

		public string U_OcrCode5 { get { return FieldDictionary["U_OcrCode5"].Value; } set { FieldDictionary["U_OcrCode5"].Value = value; } }

		public string U_Project { get { return FieldDictionary["U_Project"].Value; } set { FieldDictionary["U_Project"].Value = value; } }

		/// <summary>
		/// New lines start with this flag set to No.
		/// </summary>
		[System.ComponentModel.DefaultValue(ProcessForce.API.Enumerators.YesNoType.No)]
		public YesNoType U_SubRecepitItem { get { return FieldDictionary["U_SubRecepitItem"].Value; } set { FieldDictionary["U_SubRecepitItem"].Value = value; } }

		/// <summary>
		/// Defaults to 100, and OnU_ItemCodeChanged sets it again when the item changes.
		/// </summary>
		[System.ComponentModel.DefaultValue(100d)]
		public double U_Yield { get { return FieldDictionary["U_Yield"].Value; } set { FieldDictionary["U_Yield"].Value = value; } }

		public string YieldFormula { get { return FieldDictionary["YieldFormula"].Value; } set { FieldDictionary["YieldFormula"].Value = value; } }

		public string U_BinCode { get { return FieldDictionary["U_BinCode"].Value; } set { FieldDictionary["U_BinCode"].Value = value; } }

		new public IEnumerator<IBillOfMaterialItems> GetEnumerator()
		{
			// Enumerates the lines of this collection typed as IBillOfMaterialItems.
			return new ChildBeansEnum<IBillOfMaterialItems>(this);
		}

		/// <summary>
		/// The non-generic enumerator forwards to the typed one, so both walk the same lines.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{

			return GetEnumerator();
		}

		public BillOfMaterialItems(bool master, IUDOBean bean) : base(master, bean)
		{
		}
		public BillOfMaterialItems(bool master) : base(master)
		{
		}

		public BillOfMaterialItems(ChildBeans b) : base(b)
		{
		}
		public string DsRowNum
		{
			// CurrentPos is zero-based, so the first line shows "1"; InitChild maps this value to
			// the RowNumDI field.
			get { return (CurrentPos + 1).ToString(); }
		}

		public string DS_UoM
		{
			// Looked up on every read from the current U_ItemCode; nothing is cached, so it
			// follows item changes at once.
			get { return CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode); }
		}

		public string DS_ItemName
		{
			get
			{
				// Also resolved on each read, from the current item code.
				return BillOfMaterial.GetItemName(Token, U_ItemCode);
			}
		}

		/// <summary>
		/// A plain auto-property held on the object itself rather than in FieldDictionary.
		/// </summary>
		internal int MaxCumulativeLeadTime
		{
			get;
			set;
		}

		public string OcrCodes
		{
			get { return FieldDictionary["OcrCodes"].Value; }
			set { FieldDictionary["OcrCodes"].Value = value; }
		}

		/// <summary>
		/// Joins the non-empty codes in order 1 to 5 with "; " and skips the empty ones. For
		/// example, code 1 empty, code 2 "A" and code 3 "B" give "A; B". If every code is empty the
		/// result is an empty string.
		/// </summary>
		internal string GetOcrCodes()
		{
			string result = string.Empty;

			if (!string.IsNullOrEmpty(U_OcrCode))
			{
				result += U_OcrCode;
			}
			//U_OcrCode2
			if (!string.IsNullOrEmpty(U_OcrCode2))
			{
				// The separator is added only once something is already in the result, so the
				// string never starts with "; ".
				if (!string.IsNullOrEmpty(result))
				{
					result += "; " + U_OcrCode2;
				}
				else
				{
					result += U_OcrCode2;
				}
			}
			//U_OcrCode3
			if (!string.IsNullOrEmpty(U_OcrCode3))
			{
				if (!string.IsNullOrEmpty(result))
				{
					result += "; " + U_OcrCode3;
				}
				else
				{
					result += U_OcrCode3;
				}
			}
			//U_OcrCode4
			if (!string.IsNullOrEmpty(U_OcrCode4))
			{
				if (!string.IsNullOrEmpty(result))
				{
					result += "; " + U_OcrCode4;
				}
				else
				{
					result += U_OcrCode4;
				}
			}
			//U_OcrCode5
			if (!string.IsNullOrEmpty(U_OcrCode5))
			{
				if (!string.IsNullOrEmpty(result))
				{
					result += "; " + U_OcrCode5;
				}
				else
				{
					result += U_OcrCode5;
				}
			}
			// Also stores the joined text in OcrCodes, which InitChild maps to the OcrCodeIDS
			// display field.
			OcrCodes = result;
			return result;
		}
		public string DsType
		{
			// Resolved from the item code on each read, like DS_UoM.
			get { return CylaLia.Core.DI.Tools.ItemUtils.GetProcurementMethod(Token, U_ItemCode); }
		}

		#region OnU_ItemCodeChanged
		/// <summary>
		/// Runs after U_ItemCode has changed. It reads the item's name, inventory unit, default
		/// warehouse and issue method from OITM by item code, then resets the line's defaults for
		/// the new item.
		/// </summary>
		private void OnU_ItemCodeChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				QueryManager qm = new QueryManager();
				qm.SimpleTableName = "OITM";
				qm.SetSimpleResultFields("ItemName", "InvntryUom", "DfltWH", "IssueMthd");
				qm.SetSimpleWhereFields("ItemCode");
				using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, U_ItemCode))
				{
					U_Description = rs.Fields.Item("ItemName").Value.ToString();
					U_InventoryUoM = rs.Fields.Item("InvntryUom").Value.ToString();
					U_WhsCode = rs.Fields.Item("DfltWH").Value.ToString();
					U_IssueType = rs.Fields.Item("IssueMthd").Value.ToString();
					// Keeps the display name in step with the description just read.
					ItemName = U_Description;
					// An existing sequence is kept. Only an unset one gets the highest sequence on
					// the document plus 10, so a maximum of 30 gives 40.
					if (U_Sequence == 0)
					{
						//set sequence
						U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
					}

					// The item's own items formula is fetched, and its <sequence> placeholder is
					// replaced with this line's sequence.
					string formula =
						CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetSpecificFormula(Token, U_ItemCode,
																								FormulaType.ItemsFormula);
					U_Formula = CreateDefaultFormulaHelper(formula, U_Sequence.ToString());
					// Factor, quantity and result restart at 1 and scrap at 0, so a changed item
					// does not inherit the previous item's figures.
					U_Factor = 1;
					U_Quantity = 1;
					U_Result = 1;
					U_ScrapPercentage = 0;
					string rev = string.Empty;
					// The revision is written through SetValueWithoutHandling rather than the
					// U_Revision setter; the out parameter supplies the revision name shown in
					// RevisionName.
					FieldDictionary.SetValueWithoutHandling("U_Revision", CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetDefaultRevisionForItem(Token, U_ItemCode, out rev));
					RevisionName = rev;
				}

				// The line copies the header's yield unless the item is set to ignore yield, in
				// which case it gets 100.
				if (!CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.IgnoreYieldForItem(Token, U_ItemCode))
				{
					U_Yield = (this.BaseUdo as IBillOfMaterial).U_Yield;
				}
				else
				{
					U_Yield = 100;
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Runs whether or not the lookups fail, and points the master bean's current line
				// back at this line's position.
				MasterBean.SetCurrentLine(CurrentPos);
			}
		}

		private bool IsPhantomItem(string phantomValue)
		{
			// Only the exact value "Y" counts as a phantom item.
			if (phantomValue.Equals("Y"))
				return true;
			return false;
		}
		#region CreateDefaultFormula
		private string CreateDefaultFormula(string sequence)
		{

			string itemsDefaultFormula = ProcessForceCompany.GetItemsDefaultFormula(Token);
			return CreateDefaultFormulaHelper(itemsDefaultFormula, sequence);
		}

		/// <summary>
		/// Replaces every "&lt;sequence&gt;" in the template; for example, "X(&lt;sequence&gt;)"
		/// with "20" becomes "X(20)".
		/// </summary>
		private string CreateDefaultFormulaHelper(string itemsDefaultFormula, string sequence)
		{
			return itemsDefaultFormula.Replace("<sequence>", sequence);
		}

		/// <summary>
		/// With childName "Items" and sequence "10" the result is
		/// =U_Quantity()*U_Factor()*Items.U_Factor(10)*Items.U_Quantity(10)*100/(100-Items.U_ScrapPercentage(10)).
		/// Any other child name gets a plain divisor of 100, so its scrap percentage is left out.
		/// </summary>
		public string CreateDefaultFormula(string childName, string sequence)
		{
			if (childName != "Items")
			{
				return "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)";
			}
			return "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))";
		}
		#endregion
		#endregion
		public string ItemUOM
		{
			get { return FieldDictionary["ItemUOM"].Value; }
			set { FieldDictionary["ItemUOM"].Value = value; }
		}

		public string ItemName
		{
			get { return FieldDictionary["ItemName"].Value; }
			set { FieldDictionary["ItemName"].Value = value; }
		}
		public string RevisionName
		{
			get { return FieldDictionary["RevisionName"].Value; }
			set { FieldDictionary["RevisionName"].Value = value; }
		}

		public string ItemType
		{
			get { return FieldDictionary["ItemType"].Value; }
			set { FieldDictionary["ItemType"].Value = value; }
		}

		public string HasSubstitute
		{
			get { return FieldDictionary["HasSubstitute"].Value; }
			set { FieldDictionary["HasSubstitute"].Value = value; }
		}

		/// <summary>
		/// Maps the display-only properties to their UDS field names, names RowNumDI as the
		/// row-number field and subscribes to both change events. Without this call, item and
		/// revision changes are neither validated nor followed up.
		/// </summary>
		public override void InitChild()
		{
			List_DynamicFields.Add("DsRowNum", "RowNumDI");
			UDSDeclaration u = new UDSDeclaration("RevisionName", "ItmsRevN", typeof(string));
			UDSDeclaration.Add(u);
			u = new UDSDeclaration("ItemUOM", "itemsUom", typeof(string));
			UDSDeclaration.Add(u);
			u = new UDSDeclaration("ItemType", "TypeI", typeof(string));
			UDSDeclaration.Add(u);
			u = new UDSDeclaration("ItemName", "ItmNameDs", typeof(string));
			UDSDeclaration.Add(u);
			u = new UDSDeclaration("OcrCodes", "OcrCodeIDS", typeof(string));
			UDSDeclaration.Add(u);
			u = new UDSDeclaration("HasSubstitute", "HasSub", typeof(string));
			UDSDeclaration.Add(u);
			RowNumUDS = "RowNumDI";
			this.ValueChanged += new PropertyChangedEventHandler(BillOfMaterialItems_ValueChanged);
			this.ValueChanging += new PropertyChangingEventHandler(BillOfMaterialItems_ValueChanging);
		}

		#region Events

		/// <summary>
		/// Sends the before-change checks by property name. The flag starts as false, and both
		/// checks reject a change by throwing rather than by setting it.
		/// </summary>
		void BillOfMaterialItems_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
		{
			canel = false;
			switch (eventArgs.PropertyName)
			{
				case "U_ItemCode":
					this.OnBeforeU_ItemCodeChanged(sender, eventArgs, out canel);
					break;
				case "U_Revision":
					OnBeforeU_RevisionChanged(sender, eventArgs, out canel);
					break;
			}
		}


		void BillOfMaterialItems_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			// Only U_ItemCode has an after-change reaction; other fields change with no side
			// effects here.
			switch (eventArgs.PropertyName)
			{
				case "U_ItemCode":
					this.OnU_ItemCodeChanged(sender, eventArgs);
					break;
			}
		}

		/// <summary>
		/// Setting this line's flag to Yes clears it on every other line of the same bill, so at
		/// most one line keeps Yes.
		/// </summary>
		private void OnSubRecepitItemChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			if (eventArgs.Field.Value == YesNoType.Yes)
			{
				foreach (var item in (this.BaseUdo as IBillOfMaterial).Items.Where(p => p != this))
				{
					item.U_SubRecepitItem = YesNoType.No;
				}
			}
		}
		void OnBeforeU_RevisionChanged(object sender, PropertyChangingEventArgs eventArgs, out bool cancel)
		{
			cancel = false;
			QueryManager qm = new QueryManager();
			qm.SimpleTableName = "@CT_PF_IDT1";
			qm.SetSimpleResultFields("U_Code");
			qm.SetSimpleWhereFields("U_Code", "U_ParentItemCode");
			if (qm.ExecuteSimpleParameters(Token, eventArgs.NewValue, this.U_ItemCode).RecordCount == 0)
			{
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RevisionNotExists", eventArgs.NewValue, this.U_ItemCode), "CT_PF_BOM");
			}
		}

		private void OnBeforeU_ItemCodeChanged(object sender, PropertyChangingEventArgs eventArgs, out bool cancel)
		{
			cancel = false;

			// Refuses the item change while any routing input/output line has U_BaseLine equal to
			// this line's U_LineNum and is of type Item, since those lines refer to this
			// component.
			if (((this.BaseUdo as BillOfMaterial).RoutingsOperationInputOutput.Where(p => p.U_BaseLine == this.U_LineNum && p.U_ItemType == ManufacturingComponentType.Item).Count()) > 0)
			{
				throw new UDOException("You must remove related I/O first", "CT_PF_BOM");
			}
		}
		private void BillOfMaterialItems_U_SequenceChanged(object sender, EventArgs e)
		{

		}

		#endregion

		/// <summary>
		/// A line counts as filled as soon as it has an item code; other fields are not considered.
		/// </summary>
		public override bool IsRowFilled()
		{
			if (!string.IsNullOrEmpty(U_ItemCode))
				return true;
			return false;
		}

		/// <summary>
		/// Sequences are assigned only for lines added by the user (not internal) that are still
		/// empty. With existing sequences 10 and 20 the new line gets 30.
		/// </summary>
		public override void Added(UdoEventArguments e)
		{
			try
			{
				if (!e.Internal && !this.IsRowFilled())
				{
					//set sequence
					this.U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
