/*
 * Looks up the formula text that applies to one item for one of four formula kinds. A switch pairs
 * each kind with an item field name and the company-wide default for that kind, then a query on
 * the item code reads the item's inherit flag. The item's own formula is returned only when that
 * flag is "N"; otherwise the company default is returned.
 */
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        

        public partial class Technology
        {
            public static string GetSpecificFormula(string token, string itemCode, FormulaType ftype)
            {
                string field;
                string defaultFormula;
                

                // The default is fetched here, before the query runs, so it is loaded even when
                // the item's own formula wins.
                switch (ftype)
                {
                    case FormulaType.ItemsFormula:
                        field = ("U_ItemsFml");
                        defaultFormula = (ProcessForceCompany.GetItemsDefaultFormula(token));
                        break;

                    case FormulaType.CoProductFormula:
                        field = ("U_CoPrFml");
                        defaultFormula = (ProcessForceCompany.GetCoProductsDefaultFormula(token));
                        break;

                    case FormulaType.ScrapFormula:
                        field = ("U_ScrapFml");
                        defaultFormula = (ProcessForceCompany.GetScrapsDefaultFormula(token));
                        break;

                    case FormulaType.PhantomFormula:
                        field = ("U_PhanFml");
                        defaultFormula = (ProcessForceCompany.GetPhantomsDefaultFormula(token));
                        break;

                    default:
                        // Any other enum value returns an empty string without running a query.
                        return string.Empty;
                }

                // The using block disposes the query result once the value has been read.
                using (var s = Query.TechnologyQueries.GetAllFormulaBasedOnItemCode(token, itemCode))
                {
                    // Only an exact "N" selects the item's field; any other flag value falls back
                    // to the default, so a "Y" on ScrapFormula returns the company's scrap
                    // default.
                    if (s.Fields.Item("U_InheritFmla").Value.ToString() == "N")
                        return s.Fields.Item(field).Value.ToString();
                    return defaultFormula;
                }
            }
        }

    }
}
