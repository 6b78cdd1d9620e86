using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;

namespace CylaLia.ProcessForce.API.Tools
{
  /// <summary>
  /// Set of functions related to items manipulation.
  /// </summary>
  public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
  {

    public partial class Technology
    {
      /// <summary>
      /// Gets the batch size of the bill of materials for the given item and revision.
      /// </summary>
      /// <param name="token">Sap company connection token.</param>
      /// <param name="itemCode">The item code.</param>
      /// <param name="revCode">The revision code.</param>
      /// <returns>The batch size, or 1 when no bill of materials is found.</returns>
      public static double GetBillOfMaterialsBatchSize(string token, string itemCode, string revCode)
      {
        QueryManager qm = new QueryManager();

        qm.SimpleTableName = "@CT_PF_OBOM";
        qm.SetSimpleResultFields(new[] { "U_BatchSize" });
        qm.SetSimpleWhereFields(new[] { "U_ItemCode", "U_Revision" });


        using (var recordSet = qm.ExecuteSimpleParameters(token, itemCode, revCode))
        {
          // With no matching bill of materials the batch size defaults to 1; when several rows
          // match, only the current row's value is read.
          return recordSet.RecordCount == 0 ? 1 : recordSet.Fields.Item("U_BatchSize").Value;
        }
      }

      /// <summary>
      /// Returns the item's own formula of the given kind, or the company default formula when the
      /// item inherits it.
      /// </summary>
      public static string GetSpecificFormula(string token, string itemCode, FormulaType ftype)
      {
        string fieldName;
        string itemCodeFormula = string.Empty;

        // The company default is fetched for every known kind before the item is read, even when
        // it ends up unused.
        switch (ftype)
        {
          case FormulaType.ItemsFormula:
            { fieldName = "U_ItemsFml"; itemCodeFormula = ProcessForceCompany.GetItemsDefaultFormula(token); break; }
          case FormulaType.CoProductFormula:
            { fieldName = "U_CoPrFml"; itemCodeFormula = ProcessForceCompany.GetCoProductsDefaultFormula(token); break; }
          case FormulaType.ScrapFormula:
            { fieldName = "U_ScrapFml"; itemCodeFormula = ProcessForceCompany.GetScrapsDefaultFormula(token); break; }
          case FormulaType.PhantomFormula:
            { fieldName = "U_PhanFml"; itemCodeFormula = ProcessForceCompany.GetPhantomsDefaultFormula(token); break; }
          // Unknown formula kinds return an empty string without querying the item.
          default: return string.Empty;
        }
        using (var rst = Query.TechnologyQueries.GetAllFormulaBasedOnItemCode(token, itemCode))
        {
          string tst = (rst.Fields.Item("U_InheritFmla").Value).ToString();
          string val = (rst.Fields.Item(fieldName).Value).ToString();
          // Only the exact value "N" uses the item's own formula; any other inherit flag,
          // including an empty one, returns the company default.
          return tst == "N" ? val : itemCodeFormula;
        }
      }
    }
  }
}
