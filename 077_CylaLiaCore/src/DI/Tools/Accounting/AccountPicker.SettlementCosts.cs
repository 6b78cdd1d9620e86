using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Tools.Accounting
{
    /// <summary>
    /// Class for picking proper account for different purposes.
    /// </summary>
    public partial class AccountPicker
    {

        /// <summary>
        /// Gets the settlement costs by type account for Master Item
        /// </summary>
        /// <param name="MasterItemCode">Master Item Code</param>
        /// <param name="MasterWhsCode">Master Item Warehouse Code</param>
        /// <param name="ItemCode">Item Code</param>
        /// <param name="whsCode">Warehouse Code</param>
        /// <param name="Token">Company Access signature Token</param>
        /// <returns></returns>
        public static string GetSettlementCostsByTypeAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, string Token)
        {
            // The configured production cost mode picks whose account is used: the component's own
            // item and warehouse, or the master item's. Any other mode returns an empty string,
            // meaning no settlement account.
            switch (GetproductionTransactionType(Token))
            {
            case ProductionWipType.Component:
                return GetSettlementCostsByTypeAccount(ItemCode, whsCode, Token);
            case ProductionWipType.MasterItem:
                return GetSettlementCostsByTypeAccount(MasterItemCode, MasterWhsCode, Token);
            default:
                return "";
            }
        }


        /// <summary>
        /// Gets the settlement costs by type account for item
        /// </summary>
        /// <param name="ItemCode">Item code </param>
        /// <param name="whsCode">Whse code</param>
        /// <param name="Token">Token</param>
        /// <returns></returns>
        public static string GetSettlementCostsByTypeAccount(string ItemCode, string whsCode, string Token)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields("GLMethod", "ItmsGrpCod", "DfltWH");
                qm.SetSimpleWhereFields("ItemCode");
                string GLMethod = string.Empty;
                string DefaultWhCode = string.Empty;
                int ItmsGrpCod;
                // The item row must exist; if the item code is not found, reading the fields
                // throws and the method returns an empty string.
                using (var dict = qm.ExecuteSimpleParameters(Token, ItemCode))
                {
                    GLMethod = dict.Fields.Item("GLMethod").Value;
                    // The group code is read here even when GLMethod is not "C", because all three
                    // fields come from one query.
                    ItmsGrpCod = dict.Fields.Item("ItmsGrpCod").Value;
                    DefaultWhCode = dict.Fields.Item("DfltWH").Value;
                }

                // GLMethod decides where the account lives: "C" reads the item group (OITB), "L"
                // the item-in-warehouse row (OITW), "W" the warehouse (OWHS). Any other value
                // yields an empty string.
                switch (GLMethod)
                {
                    case "C":
                        return QueryManager.ExecuteSimpleQuery<string>(
                            Token,
                            "OITB",
                            "U_AcctCstsBT",
                            "ItmsGrpCod",
                            ItmsGrpCod).ToString();
                    case "L":
                        qm = new QueryManager();
                        qm.SimpleTableName = "OITW";
                        qm.SetSimpleResultFields("U_AcctCstsBT");
                        qm.SetSimpleWhereFields("ItemCode", "WhsCode");
                        using (var dict = qm.ExecuteSimpleParameters(
                            Token,
                            ItemCode,
                            !string.IsNullOrEmpty(whsCode) ? whsCode : DefaultWhCode))
                        {
                            return dict.Fields.Item("U_AcctCstsBT").Value.ToString();

                        }
                    case "W":
                        return QueryManager.ExecuteSimpleQuery<string>(
                            Token,
                            "OWHS",
                            "U_AcctCstsBT",
                            "WhsCode",
                            !string.IsNullOrEmpty(whsCode) ? whsCode : DefaultWhCode).ToString();
                    default:
                        break;
                }
            }
            catch (System.Exception)
            {
            }
            // Any failure in the lookups is swallowed, as is an unknown GLMethod, so an empty
            // string means either "no account configured" or "lookup failed"; callers cannot tell
            // them apart.
            return "";
        }


        /// <summary>
        /// Gets the true/false value if costs should be settled in Decision process.
        /// </summary>
        /// <param name="masterItemCode">Master item code</param>
        /// <param name="masterWhsCode">Master warehouse code</param>
        /// <param name="itemCode">Item code</param>
        /// <param name="whsCode">Whse code</param>
        /// <param name="Token">Company access signature token</param>
        /// <returns></returns>
        public static bool GetSettlementCostsByTypeDecision(string masterItemCode, string masterWhsCode, string itemCode, string whsCode, string Token)
        {
            // Follows the same mode choice as the account lookup above, so the decision and the
            // account always refer to the same item and warehouse; an unrecognised mode means
            // costs are not settled.
            switch (GetproductionTransactionType(Token))
            {
            case ProductionWipType.Component:
                return GetSettlementCostsByTypeDecision(itemCode, whsCode, Token); 
            case ProductionWipType.MasterItem:
                return GetSettlementCostsByTypeDecision(masterItemCode, masterWhsCode, Token);
            default:
                return false;
            }
        }


    }
}
