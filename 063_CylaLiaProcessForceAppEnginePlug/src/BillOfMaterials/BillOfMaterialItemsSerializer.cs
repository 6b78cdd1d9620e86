/*
 * Maps bill-of-materials item rows between the ProcessForce UDO child object and the plugin's
 * BillOfMaterialItems model, in both directions. ToModel copies every typed field, including the
 * read-side U_Result, U_BatchResult and U_LineNum, and then hands user-defined fields to
 * UDFsToModel. Update and FillNew run the same guarded copy from model to UDO: a field is written
 * only when the model carries a value, so null model fields leave the UDO value as it is.
 * FillNewExtended first pushes U_Result, U_BatchResult and U_LineNum through the UDO's string
 * indexer and then does the same guarded copy. Every write path ends with UDFsToUdo, so
 * user-defined fields are applied after the typed fields.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    /// <summary>
    /// Plugs into ProcessForceUdoChildBeanSerializer, which decides when ToModel, Update, FillNew
    /// or FillNewExtended is called for each child row.
    /// </summary>
    public class BillOfMaterialItemsSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialItems, IBillOfMaterialItems>
    {
        // UDO

        public override BillOfMaterialItems ToModel(IBillOfMaterialItems udoChild)
        {
            // Each method here requires udoChild to implement IAdvancedUDOChildBean; otherwise the
            // `as` cast yields null and reading Parent throws a NullReferenceException before any
            // field is copied.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            BillOfMaterialItems model = new BillOfMaterialItems();

            model.U_Sequence = udoChild.U_Sequence;
			model.U_ItemCode = udoChild.U_ItemCode;
			model.U_Revision = udoChild.U_Revision;
			model.U_Description = udoChild.U_Description;
			model.U_Factor = udoChild.U_Factor;
			model.U_FactorDescription = udoChild.U_FactorDescription;
			model.U_Quantity = udoChild.U_Quantity;
			// U_Result and U_BatchResult are read into the model here, but Update and FillNew
			// never write them back; only FillNewExtended sends them to the UDO.
			model.U_Result = udoChild.U_Result;
			model.U_BatchResult = udoChild.U_BatchResult;
			model.U_Formula = udoChild.U_Formula;
			model.U_InventoryUoM = udoChild.U_InventoryUoM;
			model.U_ScrapPercentage = udoChild.U_ScrapPercentage;
			model.U_IssueType = udoChild.U_IssueType;
			model.U_Remarks = udoChild.U_Remarks;
			model.U_WhsCode = udoChild.U_WhsCode;
			

			model.U_Price = udoChild.U_Price;
			model.U_PriceList = udoChild.U_PriceList;
			model.U_Currency = udoChild.U_Currency;
			model.U_OccrCode = udoChild.U_OccrCode;
			model.U_OcrCode = udoChild.U_OcrCode;
			model.U_OcrCode2 = udoChild.U_OcrCode2;
			model.U_OcrCode3 = udoChild.U_OcrCode3;
			model.U_OcrCode4 = udoChild.U_OcrCode4;
			model.U_OcrCode5 = udoChild.U_OcrCode5;
			model.U_Project = udoChild.U_Project;
			// Converts between two separate YesNoType enums by their underlying numeric value, so
			// the mapping is only correct while both enums keep matching member values; a null on
			// the UDO side stays null.
			model.U_SubRecepitItem = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_SubRecepitItem);
			model.U_Yield = udoChild.U_Yield;


			model.U_BinCode = udoChild.U_BinCode;
			
            // U_LineNum is copied out for the caller, while the typed write paths leave it
            // untouched and only FillNewExtended sets it.
            model.U_LineNum = udoChild.U_LineNum;
            
            // Runs after the fixed fields, so any user-defined field handling sees a model that
            // already holds all typed values.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Partial update: each typed field is written only when the model's value is non-null, so
        /// a null cannot be used to clear a UDO field. For example, a model with only U_Quantity =
        /// 5 changes U_Quantity to 5.0 and keeps every other field as it was.
        /// </summary>
        public override IBillOfMaterialItems Update(IBillOfMaterialItems udoChild, BillOfMaterialItems model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;

    		// Nullable numeric fields are tested with HasValue and reference fields with a null
    		// check; the order of the writes follows the model's field order and has no dependency
    		// between fields.
    		if (model.U_Sequence.HasValue)
    		{
    			udoChild.U_Sequence = model.U_Sequence.Value;
    		}
    		if (model.U_ItemCode != null)
    		{
    			udoChild.U_ItemCode = model.U_ItemCode;
    		}
    		if (model.U_Revision != null)
    		{
    			udoChild.U_Revision = model.U_Revision;
    		}
    		if (model.U_Description != null)
    		{
    			udoChild.U_Description = model.U_Description;
    		}
    		if (model.U_Factor.HasValue)
    		{
    			// The UDO stores numeric quantities as double, so each numeric model value is
    			// explicitly converted on the way in.
    			udoChild.U_Factor = (double)model.U_Factor.Value;
    		}
    		if (model.U_FactorDescription != null)
    		{
    			udoChild.U_FactorDescription = model.U_FactorDescription;
    		}
    		if (model.U_Quantity.HasValue)
    		{
    			udoChild.U_Quantity = (double)model.U_Quantity.Value;
    		}
    		if (model.U_Formula != null)
    		{
    			udoChild.U_Formula = model.U_Formula;
    		}
    		if (model.U_InventoryUoM != null)
    		{
    			udoChild.U_InventoryUoM = model.U_InventoryUoM;
    		}
    		if (model.U_ScrapPercentage.HasValue)
    		{
    			udoChild.U_ScrapPercentage = (double)model.U_ScrapPercentage.Value;
    		}
    		if (model.U_IssueType != null)
    		{
    			udoChild.U_IssueType = model.U_IssueType;
    		}
    		if (model.U_Remarks != null)
    		{
    			udoChild.U_Remarks = model.U_Remarks;
    		}
    		if (model.U_WhsCode != null)
    		{
    			udoChild.U_WhsCode = model.U_WhsCode;
    		} 
    		
    		
    		if (model.U_Price.HasValue)
    		{
    			udoChild.U_Price = (double)model.U_Price.Value;
    		}
    		if (model.U_PriceList.HasValue)
    		{
    			// U_PriceList is the one numeric field converted to int rather than double,
    			// matching the UDO property type.
    			udoChild.U_PriceList = (int)model.U_PriceList.Value;
    		}
    		if (model.U_Currency != null)
    		{
    			udoChild.U_Currency = model.U_Currency;
    		}
    		if (model.U_OccrCode != null)
    		{
    			udoChild.U_OccrCode = model.U_OccrCode;
    		}
    		if (model.U_OcrCode != null)
    		{
    			udoChild.U_OcrCode = model.U_OcrCode;
    		}
    		if (model.U_OcrCode2 != null)
    		{
    			udoChild.U_OcrCode2 = model.U_OcrCode2;
    		}
    		if (model.U_OcrCode3 != null)
    		{
    			udoChild.U_OcrCode3 = model.U_OcrCode3;
    		}
    		if (model.U_OcrCode4 != null)
    		{
    			udoChild.U_OcrCode4 = model.U_OcrCode4;
    		}
    		if (model.U_OcrCode5 != null)
    		{
    			udoChild.U_OcrCode5 = model.U_OcrCode5;
    		}
    		if (model.U_Project != null)
    		{
    			udoChild.U_Project = model.U_Project;
    		}
    		if (model.U_SubRecepitItem.HasValue)
    		{
    			// Reverse of the enum mapping in ToModel, again cast by underlying value into the
    			// API's YesNoType.
    			udoChild.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SubRecepitItem.Value);
    		}
    		if (model.U_Yield.HasValue)
    		{
    			udoChild.U_Yield = (double)model.U_Yield.Value;
    		}
    		
    		
    		if (model.U_BinCode != null)
    		{
    			udoChild.U_BinCode = model.U_BinCode;
    		} 
    		
            
            // User-defined fields are applied last, after the typed fields; the `true` flag is
            // passed the same way on every write path in this class.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same guarded copy as Update, applied to a freshly created UDO child; fields the model
        /// leaves null keep whatever defaults the new child already has.
        /// </summary>
        public override IBillOfMaterialItems FillNew(IBillOfMaterialItems udoChild, BillOfMaterialItems model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
    		if (model.U_Sequence.HasValue)
    		{
    			udoChild.U_Sequence = model.U_Sequence.Value;
    		}
    		if (model.U_ItemCode != null)
    		{
    			udoChild.U_ItemCode = model.U_ItemCode;
    		}
    		if (model.U_Revision != null)
    		{
    			udoChild.U_Revision = model.U_Revision;
    		}
    		if (model.U_Description != null)
    		{
    			udoChild.U_Description = model.U_Description;
    		}
    		if (model.U_Factor.HasValue)
    		{
    			udoChild.U_Factor = (double)model.U_Factor.Value;
    		}
    		if (model.U_FactorDescription != null)
    		{
    			udoChild.U_FactorDescription = model.U_FactorDescription;
    		}
    		if (model.U_Quantity.HasValue)
    		{
    			udoChild.U_Quantity = (double)model.U_Quantity.Value;
    		}
    		if (model.U_Formula != null)
    		{
    			udoChild.U_Formula = model.U_Formula;
    		}
    		if (model.U_InventoryUoM != null)
    		{
    			udoChild.U_InventoryUoM = model.U_InventoryUoM;
    		}
    		if (model.U_ScrapPercentage.HasValue)
    		{
    			udoChild.U_ScrapPercentage = (double)model.U_ScrapPercentage.Value;
    		}
    		if (model.U_IssueType != null)
    		{
    			udoChild.U_IssueType = model.U_IssueType;
    		}
    		if (model.U_Remarks != null)
    		{
    			udoChild.U_Remarks = model.U_Remarks;
    		}
    		if (model.U_WhsCode != null)
    		{
    			udoChild.U_WhsCode = model.U_WhsCode;
    		} 
    		
    		
    		if (model.U_Price.HasValue)
    		{
    			udoChild.U_Price = (double)model.U_Price.Value;
    		}
    		if (model.U_PriceList.HasValue)
    		{
    			udoChild.U_PriceList = (int)model.U_PriceList.Value;
    		}
    		if (model.U_Currency != null)
    		{
    			udoChild.U_Currency = model.U_Currency;
    		}
    		if (model.U_OccrCode != null)
    		{
    			udoChild.U_OccrCode = model.U_OccrCode;
    		}
    		if (model.U_OcrCode != null)
    		{
    			udoChild.U_OcrCode = model.U_OcrCode;
    		}
    		if (model.U_OcrCode2 != null)
    		{
    			udoChild.U_OcrCode2 = model.U_OcrCode2;
    		}
    		if (model.U_OcrCode3 != null)
    		{
    			udoChild.U_OcrCode3 = model.U_OcrCode3;
    		}
    		if (model.U_OcrCode4 != null)
    		{
    			udoChild.U_OcrCode4 = model.U_OcrCode4;
    		}
    		if (model.U_OcrCode5 != null)
    		{
    			udoChild.U_OcrCode5 = model.U_OcrCode5;
    		}
    		if (model.U_Project != null)
    		{
    			udoChild.U_Project = model.U_Project;
    		}
    		if (model.U_SubRecepitItem.HasValue)
    		{
    			udoChild.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SubRecepitItem.Value);
    		}
    		if (model.U_Yield.HasValue)
    		{
    			udoChild.U_Yield = (double)model.U_Yield.Value;
    		}
    		
    		
    		if (model.U_BinCode != null)
    		{
    			udoChild.U_BinCode = model.U_BinCode;
    		} 
    		
            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        
        // UDO Extended
        protected override IBillOfMaterialItems FillNewExtended(IBillOfMaterialItems udoChild, BillOfMaterialItems model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;

						// Unlike the guarded copies below, these three fields are set through the
						// string indexer without a null check, so the model's value is written
						// even when it is null.
						udoChild["U_Result"] = model.U_Result;
						udoChild["U_BatchResult"] = model.U_BatchResult;
						udoChild["U_LineNum"] = model.U_LineNum;
						// From here the method repeats the guarded copy used by Update and
						// FillNew, so the three indexer writes above are the only difference
						// between the two fill paths.
						if (model.U_Sequence.HasValue)
			{
				udoChild.U_Sequence = model.U_Sequence.Value;
			}
			if (model.U_ItemCode != null)
			{
				udoChild.U_ItemCode = model.U_ItemCode;
			}
			if (model.U_Revision != null)
			{
				udoChild.U_Revision = model.U_Revision;
			}
			if (model.U_Description != null)
			{
				udoChild.U_Description = model.U_Description;
			}
			if (model.U_Factor.HasValue)
			{
				udoChild.U_Factor = (double)model.U_Factor.Value;
			}
			if (model.U_FactorDescription != null)
			{
				udoChild.U_FactorDescription = model.U_FactorDescription;
			}
			if (model.U_Quantity.HasValue)
			{
				udoChild.U_Quantity = (double)model.U_Quantity.Value;
			}
			if (model.U_Formula != null)
			{
				udoChild.U_Formula = model.U_Formula;
			}
			if (model.U_InventoryUoM != null)
			{
				udoChild.U_InventoryUoM = model.U_InventoryUoM;
			}
			if (model.U_ScrapPercentage.HasValue)
			{
				udoChild.U_ScrapPercentage = (double)model.U_ScrapPercentage.Value;
			}
			if (model.U_IssueType != null)
			{
				udoChild.U_IssueType = model.U_IssueType;
			}
			if (model.U_Remarks != null)
			{
				udoChild.U_Remarks = model.U_Remarks;
			}
			if (model.U_WhsCode != null)
			{
				udoChild.U_WhsCode = model.U_WhsCode;
			} 
			
			
			if (model.U_Price.HasValue)
			{
				udoChild.U_Price = (double)model.U_Price.Value;
			}
			if (model.U_PriceList.HasValue)
			{
				udoChild.U_PriceList = (int)model.U_PriceList.Value;
			}
			if (model.U_Currency != null)
			{
				udoChild.U_Currency = model.U_Currency;
			}
			if (model.U_OccrCode != null)
			{
				udoChild.U_OccrCode = model.U_OccrCode;
			}
			if (model.U_OcrCode != null)
			{
				udoChild.U_OcrCode = model.U_OcrCode;
			}
			if (model.U_OcrCode2 != null)
			{
				udoChild.U_OcrCode2 = model.U_OcrCode2;
			}
			if (model.U_OcrCode3 != null)
			{
				udoChild.U_OcrCode3 = model.U_OcrCode3;
			}
			if (model.U_OcrCode4 != null)
			{
				udoChild.U_OcrCode4 = model.U_OcrCode4;
			}
			if (model.U_OcrCode5 != null)
			{
				udoChild.U_OcrCode5 = model.U_OcrCode5;
			}
			if (model.U_Project != null)
			{
				udoChild.U_Project = model.U_Project;
			}
			if (model.U_SubRecepitItem.HasValue)
			{
				udoChild.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SubRecepitItem.Value);
			}
			if (model.U_Yield.HasValue)
			{
				udoChild.U_Yield = (double)model.U_Yield.Value;
			}
			
			
			if (model.U_BinCode != null)
			{
				udoChild.U_BinCode = model.U_BinCode;
			} 
			
            // Applied last here too, so user-defined fields see the row with the result and
            // line-number values already set.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
