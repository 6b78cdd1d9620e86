/*
 * Loads the ingredient's category document through the factory, and validates the ingredient by
 * requiring a code and unique classification codes, throwing a translated UDOException on failure.
 */
using System;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
	internal partial class IngredientMasterData : UDOBean, IIngredientMasterData
		
	{
		private void LoadIngredientCategory()
		{
			// The cast requires the factory to return an IIngredientCategory for this object type,
			// or it throws InvalidCastException.
			this._igdCategory = (IIngredientCategory)UdoFactoryClass.CreateDocument(Token, ObjectTypes.IngredientCategory);
			_igdCategory.GetByCatCode(U_Category);
		}

		private void ValidateObject()
		{
			if (String.IsNullOrEmpty(U_Code))
			{
				// A null or empty code fails here, before classifications are checked.
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyIngredeintCode"), UDOCode);
			}
			//Check if classifications are duplicated
			if (Classifications.GroupBy(cls => cls.U_ClassCode).Where(grp => grp.Count() > 1).Count() > 0)
			{
				// Two classifications both coded "A" form a group of two, which triggers this.
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_IgdMstData_Class_Duplicate_Values"), UDOCode);
			}
		}
	}
}
