namespace CylaLia.Core.DI.Tools.Accounting
{

    public partial class AccountPicker
    {

        /// <summary>
        /// Zwraca czy materiał w pojedynkę jest rozliczany jako koszt (OPEN, PROD, SO, PQT)
        /// </summary>
        /// <param name="ItemCode">Numer produktu</param>
        /// <param name="whsCode">Numer magazynu</param>
        /// <param name="Token">SessionId</param>
        /// <returns>true jeśli rozliczane jako koszt</returns>
        public static bool GetSettlementCostsByTypeDecision(string ItemCode, string whsCode, string Token)
        {
            // Every failure, including an unknown item or a missing row, is swallowed and reported
            // as false, so callers cannot tell "not settled as a cost" from a failed lookup.
            try
            {
                CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleResultFields(new string[] { "GLMethod", "ItmsGrpCod", "DfltWH" });
                queryManager.SetSimpleWhereFields(new string[] { "ItemCode" });

                string glMethod_s = string.Empty;
                string dfltWh_s = string.Empty;
                int ItmsGrpCod_i;

                // The OITM row is read first because GLMethod, the item group and the default
                // warehouse all drive the second query below.
                using (var res = queryManager.ExecuteSimpleParameters(Token, ItemCode))
                {
                    glMethod_s = res.Fields.Item("GLMethod").Value;
                    ItmsGrpCod_i = res.Fields.Item("ItmsGrpCod").Value;
                    dfltWh_s = res.Fields.Item("DfltWH").Value;
                }

                // GLMethod picks where the flag is kept: "C" reads the item group (OITB), "L" the
                // item-warehouse row (OITW), "W" the warehouse (OWHS); any other method counts as
                // not settled as a cost.
                switch (glMethod_s)
                {
                    // Only the exact value "Y" counts as true; "N", an empty field or any other
                    // value gives false.
                    case "C": return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OITB", "U_SettCstsBT", "ItmsGrpCod", ItmsGrpCod_i).Equals("Y");
                    case "L":
                        queryManager = new CylaLia.Core.DI.Database.QueryManager();
                        queryManager.SimpleTableName = "OITW";
                        queryManager.SetSimpleResultFields(new string[] { "U_SettCstsBT" });
                        queryManager.SetSimpleWhereFields(new string[] { "ItemCode", "WhsCode" });

                        // An empty or null whsCode falls back to the item's default warehouse read
                        // from OITM above, so the lookup still hits a concrete OITW row.
                        using (var res = queryManager.ExecuteSimpleParameters(Token, ItemCode, string.IsNullOrEmpty(whsCode) ? dfltWh_s : whsCode))
                            return res.Fields.Item("U_SettCstsBT").Value.ToString().Equals("Y");
                    case "W":
                        // The same default-warehouse fallback applies here, so the warehouse-level
                        // flag for an item without a given warehouse comes from its DfltWH.
                        return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OWHS", "U_SettCstsBT", "WhsCode", string.IsNullOrEmpty(whsCode) ? dfltWh_s : whsCode).Equals("Y");
                    default:
                        return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Zwraca numer konta księgowego dla kosztów/zużycia materiału Magazyn x GrupaZ x WytOrd. Zalecane używać dla transakcji PQT i PQTReceipt w kontekście metody księgowania (Magazyn).
        /// Jeśli dla WHS lub ItemGrp jest przypisane to zwraca to konto
        /// W przeciwnym razie sprawdzane jest czy mamy do czynienia z wipem produkcyjnym i zwracana jest wartość z pola na głównym komponencie.
        /// Uzycie w kontekście BP lub innej metody.
        /// </summary>
        /// <param name="MasterItemCode">Numer produktu na dokumencie wewnątrz transakcji</param>
        /// <param name="MasterWhsCode">Numer magazynu na dokumencie wewnątrz transakcji</param>
        /// <param name="ItemCode">Numer produktu w rozliczanym materiale</param>
        /// <param name="whsCode">Numer magazynu w rozliczanym materiale</param>
        /// <param name="Token">SessionId</param>
        /// <returns>Nr konta GL</returns>
        public static string GetMaterialCostsTechnicalAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, string Token)
        {
            // Which item's accounts are used depends on the session's production transaction type;
            // any type other than Component or MasterItem yields an empty account rather than an
            // error.
            switch (GetproductionTransactionType(Token))
            {
                case ProductionWipType.Component:
                    return GetMaterialCostsTechnicalAccount(ItemCode, whsCode, Token);
                case ProductionWipType.MasterItem:
                    return GetMaterialCostsTechnicalAccount(MasterItemCode, MasterWhsCode, Token);
                default: return "";
            }
        }
        /// <summary>
        /// Zwraca numer konta księgowego dla kosztów/zużycia materiału Magazyn x GrupaZ. Używane poza kontekstem transakcji produkcyjnej.
        /// </summary>
        /// <param name="ItemCode">Numer produktu w rozliczanym materiale</param>
        /// <param name="whsCode">Numer magazynu w rozliczanym materiale</param>
        /// <param name="Token">SessionId</param>
        /// <returns>Nr konta GL</returns>
        public static string GetMaterialCostsTechnicalAccount(string ItemCode, string whsCode, string Token)
        {
            // Any exception yields an empty string, the same value as an unknown posting method,
            // so callers must treat "" as "no account found".
            try
            {
                CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleResultFields(new string[] { "GLMethod", "ItmsGrpCod", "DfltWH" });
                queryManager.SetSimpleWhereFields(new string[] { "ItemCode" });

                string glMethod_s = string.Empty;
                string dfltWh_s = string.Empty;
                int ItmsGrpCod_i;

                using (var res = queryManager.ExecuteSimpleParameters(Token, ItemCode))
                {
                    glMethod_s = res.Fields.Item("GLMethod").Value;
                    ItmsGrpCod_i = res.Fields.Item("ItmsGrpCod").Value;
                    dfltWh_s = res.Fields.Item("DfltWH").Value;
                }

                // The branches mirror GetSettlementCostsByTypeDecision but read U_TechAcctMC, so
                // both methods resolve the same level for a given item.
                switch (glMethod_s)
                {
                    case "C": return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OITB", "U_TechAcctMC", "ItmsGrpCod", ItmsGrpCod_i).ToString();
                    case "L":
                        queryManager = new CylaLia.Core.DI.Database.QueryManager();
                        queryManager.SimpleTableName = "OITW";
                        queryManager.SetSimpleResultFields(new string[] { "U_TechAcctMC" });
                        queryManager.SetSimpleWhereFields(new string[] { "ItemCode", "WhsCode" });

                        // An empty whsCode uses the item's default warehouse, matching the
                        // warehouse fallback in the settlement decision.
                        using (var res = queryManager.ExecuteSimpleParameters(Token, ItemCode, string.IsNullOrEmpty(whsCode) ? dfltWh_s : whsCode))
                            return res.Fields.Item("U_TechAcctMC").Value.ToString();
                    case "W":
                        return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OWHS", "U_TechAcctMC", "WhsCode", string.IsNullOrEmpty(whsCode) ? dfltWh_s : whsCode).ToString();
                    default:
                        return "";
                }
            }
            catch (System.Exception)
            {
                return "";
            }
        }
    }
}
