/*
 * Validates ingredient data for an item revision and rolls its values up from the bill of
 * materials. Adding and updating both require an item code and revision, and adding also generates
 * the record's code and uses it as Name. Rollup walks the bill of materials for this item
 * revision, adds up kcal, ingredient and nutrient values weighted by line quantity, and collects
 * distinct allergens. It then writes per-unit values into this document's lines by dividing by
 * U_Quantity. GetByCodeAndRevision finds a record by item code and revision and loads it.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Tools;

using CylaLia.Core.Translations;
using ItemUtils = CylaLia.ProcessForce.API.Tools.ItemUtils;
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
	internal partial class ItemIngredientData : UDOBean, IItemIngredientData
	{
		protected override bool BeforeAdd()
		{
			// Validation runs first, so no code is generated for a record without an item code or
			// revision.
			Validation();
			// If the generator returns null or empty, the add is aborted with an exception rather
			// than saved without a key.
			string code = new CodeGenerator("CT_PF_OIID").GenerateCode(Token);
			if (string.IsNullOrEmpty(code))
			{
				throw new UDOException("The code value could not be generated.", "CT_PF_ItmIgdData");
			}
			Code = code;
			Name = code;
			return base.BeforeAdd();
		}

		protected override bool BeforeUpdate()
		{
			Validation();
			return base.BeforeUpdate();
		}
		public bool Rollup()
		{
			if (string.IsNullOrEmpty(U_ItemCode) ||
				string.IsNullOrEmpty(U_Revision))
			{
				// Rollup needs both fields, because the bill of materials is looked up by item
				// code and revision.
				throw new UDOException(Translation.GetTranslatedMessage( "CT_PF_ItemIngredientData_CannotRollupForEmptyItem"),UDOCode);
			}
			if (!ItemUtils.IsRevisionUsedInBOM(Token, U_ItemCode, U_Revision))
			{
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemIngredientData_CannotRollupForNonBomItem"), UDOCode);
			}
			IItemIngredientData itemIoData = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemIngredientData) as IItemIngredientData;
			itemIoData.GetByCodeAndRevision(U_ItemCode, U_Revision);
			Dictionary<string, double> ingredientValues = new Dictionary<string, double>();
			Dictionary<string, double> nutrientsValues = new Dictionary<string, double>();
			List<string> allergens = new List<string>();
			double kcal = Rollup(U_ItemCode, U_Revision, ingredientValues, nutrientsValues, allergens);
			// When U_Quantity is zero or less, U_KCal keeps its old value. For example, 500 kcal
			// over a quantity of 2 stores 250.
			if (U_Quantity > 0)
			{
				U_KCal = kcal / U_Quantity;
			}

			foreach (KeyValuePair<string, double> kvp in ingredientValues)
			{
				// An ingredient that already has a line gets its value overwritten. Lines whose
				// codes are not in the rollup are left unchanged.
				IItemIngredientDataIngredients igdDatarecord = this.Ingredients.FirstOrDefault(ig => ig.U_IgdCode == kvp.Key);
				if (igdDatarecord != null)
				{
					if (U_Quantity > 0)
					{
						igdDatarecord.U_Value = (kvp.Value / U_Quantity);
					}
					continue;
				}
				// Moves to the last line and reuses it if its code is blank. Otherwise a line is
				// added first, so an existing entry is not overwritten.
				this.Ingredients.SetCurrentLine(this.Ingredients.Count - 1);
				if (!string.IsNullOrEmpty(this.Ingredients.U_IgdCode))
				{
					this.Ingredients.Add();
				}
				this.Ingredients.U_IgdCode = kvp.Key;
				if (U_Quantity > 0)
				{
					this.Ingredients.U_Value = (kvp.Value / U_Quantity);
				}
				this.Ingredients.Add();
			}

			foreach (KeyValuePair<string, double> kvp in nutrientsValues)
			{
				IItemIngredientDataNutrients ntdDatarecord = Nutrients.FirstOrDefault(nt => nt.U_NutCode == kvp.Key);
				if (ntdDatarecord != null)
				{
					if (U_Quantity > 0)
					{
						ntdDatarecord.U_Value = (kvp.Value / U_Quantity);
					}
					continue;
				}
				Nutrients.SetCurrentLine(Nutrients.Count - 1);
				if (!string.IsNullOrEmpty(Nutrients.U_NutCode))
				{
					Nutrients.Add();
				}
				Nutrients.U_NutCode = kvp.Key;
				if (U_Quantity > 0)
				{
					Nutrients.U_Value = (kvp.Value / U_Quantity);
				}
				Nutrients.Add();
			}

			foreach (string allergen in allergens)
			{
				// Allergens already listed are skipped. Existing allergens are never removed by a
				// rollup.
				if (Allergens.Count(al => al.U_AlgCode == allergen) != 0)
				{
					continue;
				}
				Allergens.SetCurrentLine(Allergens.Count - 1);
				if (!string.IsNullOrEmpty(Allergens.U_AlgCode))
				{
					Allergens.Add();
				}
				Allergens.U_AlgCode = allergen;
				Allergens.Add();
			}
			return true;
		}

		/// <summary>
		/// Returns -1 when no record matches. Otherwise it returns the result of GetByKey for the
		/// first matching Code.
		/// </summary>
		public int GetByCodeAndRevision(string itemCode, string revision)
		{
			QueryManager qManager = new QueryManager();
			qManager.SimpleTableName = "@CT_PF_OIID";
			qManager.SetSimpleResultFields(new string[] { "Code" });
			qManager.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
			using (var rs = qManager.ExecuteSimpleParameters(Token, new object[] { itemCode, revision }))
			{
				if (rs.RecordCount == 0)
				{
					return -1;
				}
				return GetByKey(rs.Fields.Item("Code").Value);
			}
		}

		/// <summary>
		/// Adds up totals into the shared dictionaries and list across every level of the bill of
		/// materials. Lines that are themselves bills of materials are handled by recursion. Lines
		/// with ingredient master data contribute their quantity times their stored per-unit
		/// values. Other lines contribute nothing.
		/// </summary>
		private double Rollup(string itemCode, string revision, Dictionary<string, double> ingredientsValues, Dictionary<string, double> nutrientsValues, List<string> allergens)
		{
			double kcal = 0;
			IBillOfMaterial res = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial) as IBillOfMaterial;
			res.GetByItemCodeAndRevision(itemCode, revision);
			foreach (IBillOfMaterialItems item in res.Items)
			{
				if (ItemUtils.IsBom(Token, item.U_ItemCode, item.U_Revision))
				{
					kcal += Rollup(item.U_ItemCode, item.U_Revision, ingredientsValues, nutrientsValues, allergens);
				}
				else if (ItemUtils.ExistsItemIngredientMasterData(Token, item.U_ItemCode, item.U_Revision))
				{
					IItemIngredientData iidata = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemIngredientData) as IItemIngredientData;
					iidata.GetByCodeAndRevision(item.U_ItemCode, item.U_Revision);
					// A line with quantity 3 and U_KCal 100 adds 300.
					kcal += item.U_Quantity * iidata.U_KCal;
					for (int i = 0; i < iidata.Ingredients.Count; i++)
					{
						iidata.Ingredients.SetCurrentLine(i);
						// Ingredient lines with blank codes are ignored, so empty placeholder rows
						// don't create a key.
						if (!string.IsNullOrEmpty(iidata.Ingredients.U_IgdCode))
						{
							if (ingredientsValues.ContainsKey(iidata.Ingredients.U_IgdCode))
							{
								ingredientsValues[iidata.Ingredients.U_IgdCode] += item.U_Quantity * iidata.Ingredients.U_Value;
							}
							else
							{
								ingredientsValues[iidata.Ingredients.U_IgdCode] = item.U_Quantity * iidata.Ingredients.U_Value;
							}
						}
					}

					for (int i = 0; i < iidata.Nutrients.Count; i++)
					{
						iidata.Nutrients.SetCurrentLine(i);
						if (!string.IsNullOrEmpty(iidata.Nutrients.U_NutCode))
						{
							if (nutrientsValues.ContainsKey(iidata.Nutrients.U_NutCode))
							{
								nutrientsValues[iidata.Nutrients.U_NutCode] += item.U_Quantity * iidata.Nutrients.U_Value;
							}
							else
							{
								nutrientsValues[iidata.Nutrients.U_NutCode] = item.U_Quantity * iidata.Nutrients.U_Value;
							}
						}
					}

					for (int i = 0; i < iidata.Allergens.Count; i++)
					{
						iidata.Allergens.SetCurrentLine(i);
						// Allergens are kept only once across all components, no matter how many
						// components list them.
						if (!string.IsNullOrEmpty(iidata.Allergens.U_AlgCode) && !allergens.Contains(iidata.Allergens.U_AlgCode))
						{
							allergens.Add(iidata.Allergens.U_AlgCode);
						}

					}
				}
			}
			return kcal;
		}

		/// <summary>
		/// Each check throws a UDOException with a translated message, and the item code is checked
		/// first.
		/// </summary>
		private void Validation()
		{
			if (string.IsNullOrEmpty(U_ItemCode))
			{
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemIgd_ItemCode_Empty"),UDOCode);
			}
			if (string.IsNullOrEmpty(U_Revision))
			{
				throw new UDOException( Translation.GetTranslatedMessage( "CT_PF_ItemIgd_Revision_Empty"),UDOCode);
			}
		}
	}
}
